<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="cpjs.aspx.cs" Inherits="Stat.web.cpjs" Title="产品介绍" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>产品介绍</h2>
<div><asp:Literal ID="ltrContent" runat="server" /></div>
</asp:Content>
