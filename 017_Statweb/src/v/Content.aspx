<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Content.aspx.cs" Inherits="Stat.web.v.Content" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Content" runat="server" /></div>
<div><asp:Literal ID="LtrContentList" runat="server" /></div>
</asp:Content>
