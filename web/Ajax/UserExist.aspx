<%@ Page Language="C#" CodeFile="UserExist.aspx.cs" Inherits="Ajax_UserExist" %>
