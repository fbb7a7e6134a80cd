<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SColorDepth_China.aspx.cs" Inherits="Stat.web.v.SColorDepth" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Color" runat="server" /></div>
<div><asp:Literal ID="LtrColorList" runat="server" /></div>
</asp:Content>
