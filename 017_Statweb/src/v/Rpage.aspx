<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SRPage.aspx.cs" Inherits="Stat.web.v.SRPage" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRPageList" runat="server" /></div>
<div><asp:Literal ID="LtrRpagePageIndex" runat="server" /></div>
</asp:Content>
