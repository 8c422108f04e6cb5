<%@ Page Language="C#" CodeFile="ChangePwd.aspx.cs" Inherits="ChangePwd" %>
