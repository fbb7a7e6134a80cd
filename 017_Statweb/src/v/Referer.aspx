<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SNReferer.aspx.cs" Inherits="Stat.web.v.SNReferer" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server">PV：<%= totaliPV %> IP：<%= totaliIP %> UV：<%= totaliUV %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Online" runat="server" /></div>
<div><asp:Literal ID="LtrOnRefererList" runat="server" /></div>
<div><asp:Literal ID="LtrOnRefererPageIndex" runat="server" /></div>
</asp:Content>
