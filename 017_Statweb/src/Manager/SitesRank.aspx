<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SitesRank.aspx.cs" Inherits="Stat.web.Manager.SitesRank" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p>日期：<asp:TextBox ID="txtDate" runat="server" /> <asp:Button ID="btnShow" runat="server" Text="查看" OnClick="btnShow_Click" /></p>
<asp:GridView ID="GvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvList_RowDataBound">
<Columns>
<asp:BoundField DataField="Webid" HeaderText="排名" />
<asp:BoundField DataField="Webid" HeaderText="站点编号" />
<asp:BoundField DataField="WebName" HeaderText="站点名称" />
<asp:BoundField DataField="WebUrl" HeaderText="网址" />
<asp:BoundField DataField="pvCount" HeaderText="PV" />
<asp:BoundField DataField="ipCount" HeaderText="IP" />
</Columns>
</asp:GridView>
<asp:Literal ID="ltrPageIndex" runat="server" />
</asp:Content>
