<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="Stat.web.Manerger.Main" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h3>系统管理</h3>
<p>请从左侧菜单选择要管理的项目。</p>
</asp:Content>
