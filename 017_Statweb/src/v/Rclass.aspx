<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SReferer.aspx.cs" Inherits="Stat.web.v.STReferer" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_TReferer" runat="server" /></div>
<div><asp:Literal ID="LtrTRefererList" runat="server" /></div>
</asp:Content>
