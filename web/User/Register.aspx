<%@ Page Language="C#" CodeFile="Register.aspx.cs" Inherits="Register" %>
