<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PVStat.aspx.cs" Inherits="Stat.web.v.PVStat" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrPVStatList" runat="server" /></div>
<div><asp:Literal ID="LtrPVStatPageIndex" runat="server" /></div>
</asp:Content>
