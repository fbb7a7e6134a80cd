<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="NewsList.aspx.cs" Inherits="Stat.web.NewsList1" Title="新闻" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>新闻</h2>
<ul><asp:Literal ID="ltrList" runat="server" /></ul>
<div><asp:Literal ID="ltrIndex" runat="server" /></div>
</asp:Content>
