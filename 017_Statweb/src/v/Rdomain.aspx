<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SDomain.aspx.cs" Inherits="Stat.web.v.SDomain" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Domain" runat="server" /></div>
<div><asp:Literal ID="LtrDomainList" runat="server" /></div>
<div><asp:Literal ID="LtrDomainPageIndex" runat="server" /></div>
</asp:Content>
