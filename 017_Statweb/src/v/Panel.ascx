<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Panel.ascx.cs" Inherits="Stat.web.v.Panel" %>
<div>
<a href="<%= model.ProbablyUrl %>">统计概况</a><br />
<strong>时段分析</strong><br />
<a href="<%= model.TdTimePara %>">今日</a> <a href="<%= model.YdTimePara %>">昨日</a> <a href="<%= model.N7dTimePara %>">最近7天</a> <a href="<%= model.N30dTimePara %>">最近30天</a> <a href="<%= model.MdTimePara %>">本月</a><br />
<a href="<%= model.Hour %>">小时统计</a><br />
<strong>在线分析</strong><br />
<a href="<%= model.Online %>">当前在线</a><br />
<a href="<%= model.NReferer %>">最近来路</a><br />
<a href="<%= model.OnlinePage %>">停留页面</a><br />
<strong>搜索引擎</strong><br />
<a href="<%= model.Engine %>">搜索引擎</a><br />
<a href="<%= model.Keyword %>">关键字</a><br />
<a href="<%= model.EngineList %>">搜索详细</a><br />
<strong>来路分析</strong><br />
<a href="<%= model.Domain %>">来路域名</a><br />
<a href="<%= model.RPage %>">来路页面</a><br />
<a href="<%= model.TReferer %>">来路分类</a><br />
<strong>访客分析</strong><br />
<a href="<%= model.Brows %>">浏览器</a><br />
<a href="<%= model.System %>">操作系统</a><br />
<a href="<%= model.Resolve %>">屏幕分辨率</a><br />
<a href="<%= model.Lang %>">语言</a><br />
<a href="<%= model.ColorDepth %>">颜色质量</a><br />
<a href="<%= model.Tele %>">网络接入商</a><br />
<a href="<%= model.Province %>">国家/地区</a><br />
<a href="<%= model.UserIP %>">访问IP</a><br />
<a href="<%= model.Returnuser %>">回头率</a><br />
<strong>页面分析</strong><br />
<a href="<%= model.PvTop %>">访问页面</a><br />
<a href="<%= model.Vpage %>">受访页面</a><br />
<a href="<%= model.Enter %>">网站入口</a><br />
<a href="<%= model.Exit %>">网站出口</a><br />
<strong>客户端</strong><br />
<a href="<%= model.Alexa %>">Alexa</a><br />
<a href="<%= model.JavaApplet %>">JavaApplets</a><br />
<a href="<%= model.ClrVersion %>">.Net Framework</a><br />
<strong>内容分析</strong><br />
<a href="Column.aspx?wid=<%= webid %>">栏目分析</a><br />
<a href="Content.aspx?wid=<%= webid %>">内容分析</a><br />
<%= ContentStat %>
<asp:Literal ID="ltr_AD_Panel" runat="server" />
</div>
