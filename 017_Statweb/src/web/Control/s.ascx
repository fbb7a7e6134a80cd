<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="s.ascx.cs" Inherits="web.Control.Head2" %>
<div><a href="/"><img src="<%= WebLogo %>" alt="" /></a> <asp:Literal ID="AD_top" runat="server" /></div>
