<%@ Page Language="C#" CodeFile="GetSoftCount.aspx.cs" Inherits="Ajax_GetSoftCount" %>
