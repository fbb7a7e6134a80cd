<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="STele.aspx.cs" Inherits="Stat.web.v.STele" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Tele" runat="server" /></div>
<div><asp:Literal ID="LtrTeleList" runat="server" /></div>
</asp:Content>
