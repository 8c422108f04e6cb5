<%@ Page Language="C#" CodeFile="ChangeMessage.aspx.cs" Inherits="ChangeMessage" %>
