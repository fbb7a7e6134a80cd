<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Panel.ascx.cs" Inherits="Stat.web.Control.Panel" %>
<ul>
<li><a href="/NewsList.aspx">新闻</a></li>
<li><a href="/NoticeList.aspx">公告</a></li>
<li><a href="/Message1.aspx">留言</a></li>
</ul>
