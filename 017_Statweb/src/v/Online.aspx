<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="___.aspx.cs" Inherits="Stat.web.v.Online" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server">PV：<%= totaliPV %> IP：<%= totaliIP %> UV：<%= totaliUV %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Online" runat="server" /></div>
<div><asp:Literal ID="LtrOnlineList" runat="server" /></div>
<div><asp:Literal ID="LtrOnLinePageIndex" runat="server" /></div>
</asp:Content>
