<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowAppRuned.aspx.cs" Inherits="Stat.web.Manager.ShowAppRuned" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h3>系统运行</h3>
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="Name" HeaderText="名称" />
<asp:BoundField DataField="Value" HeaderText="内容" />
<asp:BoundField DataField="Webid" HeaderText="站点" />
</Columns>
</asp:GridView>
<asp:Literal ID="ltrPageIndex" runat="server" />
</asp:Content>
