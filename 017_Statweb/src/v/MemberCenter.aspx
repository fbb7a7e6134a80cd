<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberCenter.aspx.cs" Inherits="Stat.web.v.MemberCenter" %>
<%@ Register Src="~/web/Control/ccHead.ascx" TagPrefix="uc" TagName="ccHead" %>
<%@ Register Src="~/web/Control/ccFoot.ascx" TagPrefix="uc" TagName="ccFoot" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的账号</title>
</head>
<body>
<form id="form1" runat="server">
<uc:ccHead ID="ccHead1" runat="server" />
<div><a href="WebsiteList.aspx">站点列表</a> | <a href="logout.aspx">退出</a></div>
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /><asp:HiddenField ID="hdfUserId" runat="server" /></td></tr>
<tr><td>旧密码：</td><td><asp:TextBox ID="txtOldPWD" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="txtUserPWD1" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认密码：</td><td><asp:TextBox ID="txtUserPWD2" runat="server" TextMode="Password" /></td></tr>
<tr><td>E-mail：</td><td><asp:TextBox ID="txtUEmail" runat="server" /></td></tr>
<tr><td>QQ：</td><td><asp:TextBox ID="txtUQQ" runat="server" /></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfOldPWD" runat="server" /><asp:Button ID="btnSaveUserInfo" runat="server" Text="保存" OnClick="btnSaveWebsite2_Click" /></td></tr>
</table>
<uc:ccFoot ID="ccFoot1" runat="server" />
</form>
</body>
</html>
