<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Q_A.aspx.cs" Inherits="Stat.web.v.Q_A" %>
<%@ Register Src="~/web/Control/ccHead.ascx" TagPrefix="uc" TagName="ccHead" %>
<%@ Register Src="~/web/Control/ccFoot.ascx" TagPrefix="uc" TagName="ccFoot" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>常见问题</title>
</head>
<body>
<form id="form1" runat="server">
<uc:ccHead ID="ccHead1" runat="server" />
<h3>常见问题</h3>
<p>问：如何开始统计？<br />答：在“站点列表”中添加站点，点击“获取代码”，把代码放到网页中即可。</p>
<p>问：如何公开报表？<br />答：在“修改”站点时勾选要公开的报表，别人无需登录即可查看。</p>
<p>问：如何按栏目、内容统计？<br />答：在“内容规则”中添加栏目或内容规则。</p>
<uc:ccFoot ID="ccFoot1" runat="server" />
</form>
</body>
</html>
