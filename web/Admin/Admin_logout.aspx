<%@ Page Language="C#" CodeFile="Admin_logout.aspx.cs" Inherits="Admin_Admin_logout" %>
