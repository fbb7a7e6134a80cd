<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MPanel.ascx.cs" Inherits="Stat.web.Manerger.MPanel" %>
<div>
<a href="/Manerger/Main.aspx">管理首页</a><br />
<strong>系统配置</strong><br />
<a href="/Manerger/MWebConfig.aspx">系统信息</a><br />
<a href="/Manerger/MCompany.aspx">公司信息</a><br />
<a href="/Manerger/Reset.aspx">系统重启</a><br />
<a href="/Manerger/MStatLogo.aspx">统计图标</a><br />
<a href="/Manerger/MStmp.aspx">邮件服务</a><br />
<a href="/Manerger/Navigate.aspx">网站导航</a><br />
<a href="/Manager/GatherServer.aspx">采集服务器</a><br />
<strong>网站管理</strong><br />
<a href="/Manerger/MWebList.aspx">站点列表</a><br />
<a href="/Manager/SitesRank.aspx">风云榜</a><br />
<strong>账户管理</strong><br />
<a href="/Manager/Master.aspx">管理员管理</a><br />
<a href="/Manerger/MUserList.aspx">用户管理</a><br />
<strong>信息管理</strong><br />
<a href="/Manerger/MNotify.aspx">网站公告</a><br />
<a href="/Manerger/MNews.aspx">新闻聚焦</a><br />
<a href="/Manerger/MMessage.aspx">用户反馈</a><br />
<strong>网站广告</strong><br />
<a href="/Manerger/MFrendLick.aspx">友情链接</a><br />
<a href="/Manerger/MSponsorLink.aspx">赞助链接</a><br />
<a href="/Manerger/MAdImg.aspx">图片广告</a><br />
<a href="/Manerger/MAdCode.aspx">代码广告</a><br />
<strong>技术员专区</strong><br />
<a href="/Manager/ShowAppRuned.aspx">系统运行</a><br />
<a href="/Manager/ShowDatabase.aspx">源数据</a><br />
<a href="/Manager/ShowCache.aspx">缓存数据</a><br />
<a href="/Manager/ShowTask.aspx">作业情况</a><br />
<a href="/Manager/ShowError.aspx">程序报错</a><br />
<a href="/Manager/showconsult.aspx">升级参考</a><br />
<a href="/Manager/ShowActive.aspx">活跃指数</a><br />
<a href="/Manerger/Logout.aspx">退出</a>
</div>
