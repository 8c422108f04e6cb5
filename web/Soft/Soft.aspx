<%@ Page Language="C#" Inherits="ASP.Soft_Soft" %>
