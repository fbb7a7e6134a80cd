<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Vexit.aspx.cs" Inherits="Stat.web.v.Vexit" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server">
<asp:Button ID="btnTd" runat="server" Text="今日" OnClick="btnTd_Click" />
<asp:Button ID="btnYd" runat="server" Text="昨日" OnClick="btnYd_Click" />
<asp:Button ID="btn7d" runat="server" Text="最近7天" OnClick="btn7d_Click" />
<asp:Button ID="btnMd" runat="server" Text="本月" OnClick="btnMd_Click" />
<asp:Button ID="btnPro" runat="server" Text="前一天" OnClick="btnPro_Click" />
<asp:Button ID="btnNext" runat="server" Text="后一天" OnClick="btnNext_Click" />
从 <asp:TextBox ID="txtStartDate" runat="server" /> 至 <asp:TextBox ID="txtEndDate" runat="server" />
<asp:Button ID="btnShowTime" runat="server" Text="查询" OnClick="btnShowTime_Click" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrVexitList" runat="server" /></div>
<div><asp:Literal ID="LtrVexitPageIndex" runat="server" /></div>
</asp:Content>
