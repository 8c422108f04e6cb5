<%@ Page Language="C#" CodeFile="LogOut.aspx.cs" Inherits="Ajax_LogOut" %>
