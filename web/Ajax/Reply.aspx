<%@ Page Language="C#" CodeFile="Reply.aspx.cs" Inherits="Ajax_Reply" %>
