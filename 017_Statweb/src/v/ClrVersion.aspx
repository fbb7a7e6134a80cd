<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SClrVersion.aspx.cs" Inherits="Stat.web.v.SClrVersion" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_NetFW" runat="server" /></div>
<div><asp:Literal ID="LtrNetFWList" runat="server" /></div>
</asp:Content>
