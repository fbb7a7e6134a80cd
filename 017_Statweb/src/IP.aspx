<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IP.aspx.cs" Inherits="Stat.web.IP" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>IP</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" />
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
