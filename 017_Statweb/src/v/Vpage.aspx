<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Vpage.aspx.cs" Inherits="Stat.web.v.Vpage" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(searchModel.WebID, searchModel.StartTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrVpagetList" runat="server" /></div>
<div><asp:Literal ID="LtrVpagePageIndex" runat="server" /></div>
</asp:Content>
