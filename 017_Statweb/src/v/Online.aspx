<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Online.aspx.cs" Inherits="Stat.web.v.Online" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server">PV：<%= totaliPV %> IP：<%= totaliIP %> UV：<%= totaliUV %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Online" runat="server" /></div>
<div><asp:Literal ID="LtrOnlineList" runat="server" /></div>
<div><asp:Literal ID="LtrOnLinePageIndex" runat="server" /></div>
<script type="text/javascript">
//查看详细：访客IP的信息（MyAJAX/HdfGetIpinfo.ashx）显示在该行的单元格 ipShow_ 中
function GetInfo(ip, a) {
    var x = new XMLHttpRequest();
    x.open("GET", "../MyAJAX/HdfGetIpinfo.ashx?ip=" + encodeURIComponent(ip), true);
    x.onreadystatechange = function () { if (x.readyState == 4) a.parentNode.innerHTML = x.responseText; };
    x.send(null);
}
</script>
</asp:Content>
