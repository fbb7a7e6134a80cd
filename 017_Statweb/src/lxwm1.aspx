<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="lxwm1.aspx.cs" Inherits="Stat.web.lxwm1" Title="联系我们" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>联系我们</h2>
<div><asp:Literal ID="ltrContent" runat="server" /></div>
</asp:Content>
