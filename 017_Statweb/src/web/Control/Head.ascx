<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Head.ascx.cs" Inherits="web.Control.Head" %>
<div><a href="/"><img src="<%= WebLogo %>" alt="" /></a> <asp:Literal ID="c_Nav" runat="server" /></div>
