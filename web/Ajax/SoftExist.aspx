<%@ Page Language="C#" CodeFile="SoftExist.aspx.cs" Inherits="Ajax_SoftExist" %>
