<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="NoticeList.aspx.cs" Inherits="Stat.web.NoticeList" Title="公告" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>公告</h2>
<ul><asp:Literal ID="ltrList" runat="server" /></ul>
<div><asp:Literal ID="ltrIndex" runat="server" /></div>
</asp:Content>
