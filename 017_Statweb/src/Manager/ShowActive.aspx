<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManagerShowActive2.aspx.cs" Inherits="Stat.web.Manager.ShowActive2" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:DropDownList ID="dpdType" runat="server"><asp:ListItem Value="website">站点</asp:ListItem><asp:ListItem Value="ip">I P</asp:ListItem><asp:ListItem Value="keyword">关键字</asp:ListItem></asp:DropDownList>
日期：<asp:TextBox ID="txtDateTime" runat="server" /> <asp:Button ID="btnSearce" runat="server" Text="查询" OnClick="btnSearce_Click" />
<div><asp:Literal ID="ltrMsg" runat="server" /></div>
</asp:Content>
