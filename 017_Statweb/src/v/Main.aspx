<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="Stat.web.v.Main1" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h3><%= website.WebName %> 统计概况</h3>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th></th><th>PV</th><th>IP</th><th>UV</th></tr>
<tr><td>今日</td><td><%= tdViewModel == null ? 0 : tdViewModel.pvCount %></td><td><%= tdViewModel == null ? 0 : tdViewModel.ipCount %></td><td><%= tdViewModel == null ? 0 : tdViewModel.cusCount %></td></tr>
<tr><td>昨日</td><td><%= ydViewModel == null ? 0 : ydViewModel.pvCount %></td><td><%= ydViewModel == null ? 0 : ydViewModel.ipCount %></td><td><%= ydViewModel == null ? 0 : ydViewModel.cusCount %></td></tr>
<tr><td>总计</td><td><%= ViewTop.pvCount %></td><td><%= ViewTop.ipCount %></td><td><%= ViewTop.uvCount %></td></tr>
<tr><td>日均</td><td><%= ViewTop.pvCount / ViewTop.DaySum %></td><td><%= ViewTop.ipCount / ViewTop.DaySum %></td><td><%= ViewTop.uvCount / ViewTop.DaySum %></td></tr>
<tr><td>最高</td><td><%= ViewTop.PVtop %> (<%= ViewTop.PVtime.ToShortDateString() %>)</td><td><%= ViewTop.IPtop %> (<%= ViewTop.IPtime.ToShortDateString() %>)</td><td><%= ViewTop.UVtop %> (<%= ViewTop.UVtime.ToShortDateString() %>)</td></tr>
</table>
<p>统计天数：<%= ViewTop.DaySum %></p>
<div><asp:Literal ID="Near24H" runat="server" /></div>
</asp:Content>
