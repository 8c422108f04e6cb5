<%@ Page Language="C#" Inherits="SoftDown" %>
