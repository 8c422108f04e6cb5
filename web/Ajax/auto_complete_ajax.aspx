<%@ Page Language="C#" CodeFile="auto_complete_ajax.aspx.cs" Inherits="Ajax_auto_complete_ajax" %>
