<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ResetPassword.aspx.cs" Inherits="Stat.web.ResetPassword" %>
<%@ Register Src="~/web/Control/ccHead.ascx" TagPrefix="uc" TagName="ccHead" %>
<%@ Register Src="~/web/Control/ccFoot.ascx" TagPrefix="uc" TagName="ccFoot" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
<uc:ccHead ID="ccHead1" runat="server" />
<h2><asp:Literal ID="LtrTitle" runat="server" /></h2>
<div><asp:Literal ID="LtrContent" runat="server" /></div>
用户名：<asp:TextBox ID="txtUname" runat="server" /><br />
注册邮箱：<asp:TextBox ID="txtUEmail" runat="server" /><br />
验证码：<asp:TextBox ID="txtCheckCode" runat="server" Columns="5" /> <img src="CheckCode.aspx" alt="验证码" /><br />
<asp:Button ID="btnSaveUser" runat="server" Text="重置密码" OnClick="btnSaveUser_Click" />
<uc:ccFoot ID="ccFoot1" runat="server" />
</form>
</body>
</html>
