<%@ Page Language="C#" CodeFile="GetPwd.aspx.cs" Inherits="User_GetPwd" %>
