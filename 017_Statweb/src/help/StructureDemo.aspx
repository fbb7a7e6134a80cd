<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StructureDemo.aspx.cs" Inherits="Stat.web.help.StructureDemo" %>
<%@ Register Src="~/web/Control/ccHead.ascx" TagPrefix="uc" TagName="ccHead" %>
<%@ Register Src="~/web/Control/ccFoot.ascx" TagPrefix="uc" TagName="ccFoot" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>栏目与内容规则帮助</title></head>
<body>
<form id="form1" runat="server">
<uc:ccHead ID="ccHead1" runat="server" />
<h2>栏目与内容规则</h2>
<p>在站点的“栏目规则”中为网站的每个栏目填写名称和网址规则（网址中含有的文字），例如栏目“新闻”的规则为 /news/；
在“内容规则”中为栏目下的内容页填写规则，例如 /news/show.aspx?id=。</p>
<p>统计时，访问的网址按规则归入栏目和内容，报表“栏目统计”和“内容统计”按这些规则显示访问量。</p>
<uc:ccFoot ID="ccFoot1" runat="server" />
</form>
</body>
</html>
