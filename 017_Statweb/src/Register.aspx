<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="Stat.web.Register" %>
<%@ Register Src="~/web/Control/ccHead.ascx" TagPrefix="uc" TagName="ccHead" %>
<%@ Register Src="~/web/Control/ccFoot.ascx" TagPrefix="uc" TagName="ccFoot" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>用户注册</title>
<script type="text/javascript">
function checkUser() {
    var n = document.getElementById("txtUname").value, x = new XMLHttpRequest();
    x.open("GET", "web/MyAJAX/hdCheckUser.ashx?t=Reg&n=" + encodeURIComponent(n), true);
    x.onreadystatechange = function () {
        if (x.readyState == 4) document.getElementById("uMsg").innerHTML = x.responseText == "ok" ? "可以注册" : (x.responseText == "0" ? "用户名已存在" : "检查失败");
    };
    x.send();
}
</script>
</head>
<body>
<uc:ccHead ID="ccHead1" runat="server" />
<h2><asp:Literal ID="LtrTitle" runat="server" /></h2>
<div><asp:Literal ID="LtrContent" runat="server" /></div>
<form method="post" action="Register.aspx?ac=add">
用户名：<input type="text" id="txtUname" name="txtUname" onblur="checkUser()" /> <span id="uMsg"></span><br />
密码：<input type="password" name="txtUserPWD1" /><br />
邮箱：<input type="text" name="txtUEmail" /><br />
QQ：<input type="text" name="txtUQQ" /><br />
验证码：<input type="text" name="txtCheckCode" size="5" /> <img src="CheckCode.aspx" alt="验证码" onclick="this.src='CheckCode.aspx?'+Math.random()" /><br />
<input type="submit" value="注册" />
</form>
<div><asp:Literal ID="ltrCopyRight" runat="server" /></div>
<uc:ccFoot ID="ccFoot1" runat="server" />
</body>
</html>
