<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SOnLinePage.aspx.cs" Inherits="Stat.web.v.SOnLinePage" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server">PV：<%= totaliPV %> IP：<%= totaliIP %> UV：<%= totaliUV %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Online" runat="server" /></div>
<div><asp:Literal ID="LtrOnPageList" runat="server" /></div>
<div><asp:Literal ID="LtrOnPagePageIndex" runat="server" /></div>
</asp:Content>
