<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="foot.ascx.cs" Inherits="web.Control.foot" %>
<div><asp:Literal ID="ltrFoot" runat="server" /></div>
