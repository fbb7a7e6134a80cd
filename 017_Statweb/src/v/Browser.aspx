<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SBrows.aspx.cs" Inherits="Stat.web.v.SBrows" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Brows" runat="server" /></div>
<div><asp:Literal ID="LtrBrowsList" runat="server" /></div>
</asp:Content>
