<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SResolve.aspx.cs" Inherits="Stat.web.v.SResolve" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Resolve" runat="server" /></div>
<div><asp:Literal ID="LtrResolveList" runat="server" /></div>
</asp:Content>
