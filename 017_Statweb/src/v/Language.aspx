<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SLang.aspx.cs" Inherits="Stat.web.v.SLang" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Lang" runat="server" /></div>
<div><asp:Literal ID="LtrLangList" runat="server" /></div>
</asp:Content>
