<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="gsjj.aspx.cs" Inherits="Stat.web.gsjj" Title="公司简介" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>公司简介</h2>
<div><asp:Literal ID="ltrContent" runat="server" /></div>
</asp:Content>
