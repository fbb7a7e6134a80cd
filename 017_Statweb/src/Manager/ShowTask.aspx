<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowTask.aspx.cs" Inherits="Stat.web.Manager.ShowTask" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Literal ID="ltrMsg" runat="server" Text="统计作业由任务服务（Stat.Task.Ws）执行：每天建当日与当年的表，每3分钟做日统计，每分钟做小时统计，夜间每小时删除过期的原始数据；运行情况见“系统运行”与“程序报错”日志。" />
</asp:Content>
