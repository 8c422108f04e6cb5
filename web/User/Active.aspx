<%@ Page Language="C#" CodeFile="Active.aspx.cs" Inherits="User_Active" %>
