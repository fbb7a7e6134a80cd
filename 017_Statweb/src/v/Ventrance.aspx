<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ventrance.aspx.cs" Inherits="Stat.web.v.Ventrance" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrVenterList" runat="server" /></div>
<div><asp:Literal ID="LtrVenterPageIndex" runat="server" /></div>
</asp:Content>
