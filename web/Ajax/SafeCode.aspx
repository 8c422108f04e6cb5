<%@ Page Language="C#" CodeFile="SafeCode.aspx.cs" Inherits="Ajax_SafeCode" %>
