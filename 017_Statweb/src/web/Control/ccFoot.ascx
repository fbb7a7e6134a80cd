<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ccFoot.ascx.cs" Inherits="web.Control.ccFoot" %>
<div><asp:Literal ID="ltrFoot" runat="server" /></div>
