<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowCache.aspx.cs" Inherits="Stat.web.Manager.ShowCache" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p><a href="?k=">全部缓存</a> | <a href="?k=app">应用程序与缓存</a> | <a href="?k=website_">站点缓存</a></p>
<asp:Literal ID="ltrMsg" runat="server" />
</asp:Content>
