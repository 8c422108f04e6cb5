<%@ Page Language="C#" CodeFile="UserLogin.aspx.cs" Inherits="Ajax_UserLogin" %>
