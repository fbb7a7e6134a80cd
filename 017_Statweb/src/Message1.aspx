<%@ Page Language="C#" MasterPageFile="~/NewsCenter.Master" AutoEventWireup="true" CodeBehind="Message1.aspx.cs" Inherits="Stat.web.Message1" Title="留言" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h2>留言</h2>
<div><asp:Literal ID="ltrList" runat="server" /></div>
<div><asp:Literal ID="LtrIndex" runat="server" /></div>
<form method="post" action="Message1.aspx?ac=add">
标题：<input type="text" name="title" /><br />
姓名：<input type="text" name="uName" /><br />
内容：<textarea name="Content" rows="5" cols="60"></textarea><br />
<input type="submit" value="提交留言" />
</form>
</asp:Content>
