<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VIP.aspx.cs" Inherits="Stat.web.v.vIP" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrVIPList" runat="server" /></div>
<div><asp:Literal ID="LtrvIPPageIndex" runat="server" /></div>
</asp:Content>
