<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StatCodeNew.aspx.cs" Inherits="Stat.web.v.StatCode1" MasterPageFile="~/v/UsersAddEdit.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p>请将以下代码放到网页中：</p>
<textarea id="txtCode" rows="3" cols="100" readonly="readonly">&lt;script type="text/javascript" src="http://<%= ServerUrl %>/count.js?wid=<%= WebId %>"&gt;&lt;/script&gt;</textarea>
</asp:Content>
