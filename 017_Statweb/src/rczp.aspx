<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="rczp.aspx.cs" Inherits="Stat.web.rczp" Title="人才招聘" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>人才招聘</h2>
<div><asp:Literal ID="ltrContent" runat="server" /></div>
</asp:Content>
