<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hour.aspx.cs" Inherits="Stat.web.v.Hour" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Hour" runat="server" /></div>
<div><asp:Literal ID="LtrHourList" runat="server" /></div>
</asp:Content>
