<%@ Page Language="C#" CodeFile="RoleExist.aspx.cs" Inherits="Ajax_RoleExist" %>
