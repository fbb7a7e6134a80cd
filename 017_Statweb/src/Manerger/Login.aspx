<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Stat.web.Manerger.Login" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>管理登录</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserLoginName" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtUserLoginPwd" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码：</td><td><asp:TextBox ID="txtCheckCode" runat="server" /> <img src="/CheckCode.aspx" alt="验证码" onclick="this.src='/CheckCode.aspx?'+Math.random()" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="btnLogin" runat="server" AlternateText="登录" ImageUrl="/img/login.gif" OnClick="Login_Click" /></td></tr>
</table>
</form>
</body>
</html>
