<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="User_Login" %>
