<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Website1.aspx.cs" Inherits="Stat.web.v.Website1" MasterPageFile="~/v/UsersAddEdit.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<table>
<tr><td>站点名称：</td><td><asp:TextBox ID="txtWebname" runat="server" /></td></tr>
<tr><td>站点网址：</td><td><asp:TextBox ID="txtWebUrl" runat="server" /></td></tr>
<tr><td>公开报表：</td><td><asp:Literal ID="ltrPowerList" runat="server" /></td></tr>
<tr><td>显示样式：</td><td><%= Stat.Html.Systems.GetShowStype() %></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfWebid" runat="server" /><asp:Button ID="btnSaveWebsite2" runat="server" Text="保存" OnClick="btnSaveWebsite2_Click" /></td></tr>
</table>
</asp:Content>
