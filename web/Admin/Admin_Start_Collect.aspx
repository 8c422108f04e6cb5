<%@ Page Language="C#" CodeFile="Admin_Start_Collect.aspx.cs" Inherits="Admin_Admin_Start_Collect" %>
