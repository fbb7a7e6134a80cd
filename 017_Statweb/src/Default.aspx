<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Stat.web.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
<script type="text/javascript" src="PImgPlayer.js"></script>
</head>
<body>
<div id="nav"><asp:Literal ID="ltrNav" runat="server" /></div>
<div id="login">
<form method="post" action="Login.aspx">
用户名：<input type="text" name="txtUserName" />
密码：<input type="password" name="txtUserPwd" />
验证码：<input type="text" name="txtCheckCode" size="5" /> <img src="CheckCode.aspx" alt="验证码" onclick="this.src='CheckCode.aspx?'+Math.random()" />
<input type="submit" value="登录" />
<a href="Register.aspx">注册</a> <a href="ResetPassword.aspx">忘记密码</a>
</form>
</div>
<div id="flash"><asp:Literal ID="ltrFlashNews" runat="server" /></div>
<div id="links">
<a href="NewsList.aspx">新闻</a> | <a href="NoticeList.aspx">公告</a> | <a href="Message1.aspx">留言</a> |
<a href="gsjj.aspx">公司简介</a> | <a href="cpjs.aspx">产品介绍</a> | <a href="rczp.aspx">人才招聘</a> | <a href="lxwm1.aspx">联系我们</a>
</div>
<div id="frendlink"><asp:Literal ID="ltrFrendLinkImg" runat="server" /><br /><asp:Literal ID="ltrFrendLinkTxt" runat="server" /></div>
<div id="foot"><asp:Literal ID="ltrFoot" runat="server" /></div>
</body>
</html>
