<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowDatabase.aspx.cs" Inherits="Stat.web.Manager.ShowDatabase" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p>数据库：<asp:DropDownList ID="ddlBase" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBase_SelectedIndexChanged"><asp:ListItem Value="0">主库</asp:ListItem><asp:ListItem Value="1">采集库</asp:ListItem></asp:DropDownList>
表：<asp:DropDownList ID="ddlTables" runat="server" />
排序：<asp:DropDownList ID="ddlSort" runat="server"><asp:ListItem Value="0">升序</asp:ListItem><asp:ListItem Value="1">降序</asp:ListItem></asp:DropDownList></p>
<p>显示字段：<asp:TextBox ID="txtGetFilde" runat="server" /> 查询字段：<asp:TextBox ID="txtSearchFilde" runat="server" /> 关键字：<asp:TextBox ID="txtKeyword" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
<asp:GridView ID="gvList" runat="server" />
<asp:Literal ID="ltrPageIndex" runat="server" />
</asp:Content>
