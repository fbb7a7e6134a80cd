<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="System.aspx.cs" Inherits="Stat.web.v.SSystem" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_System" runat="server" /></div>
<div><asp:Literal ID="LtrSystemList" runat="server" /></div>
</asp:Content>
