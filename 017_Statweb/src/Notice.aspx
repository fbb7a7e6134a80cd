<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="Notice.aspx.cs" Inherits="Stat.web.Notice" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2><asp:Literal ID="ltrTitle" runat="server" /></h2>
<div>来源：<asp:Literal ID="ltrSource" runat="server" /> 作者：<asp:Literal ID="ltrAdmin" runat="server" /> 时间：<asp:Literal ID="ltrDateTime" runat="server" /></div>
<div><asp:Literal ID="ltrContent" runat="server" /></div>
</asp:Content>
