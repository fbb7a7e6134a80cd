<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebsiteList.aspx.cs" Inherits="Stat.web.v.WebsiteList" MasterPageFile="~/v/Users.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p><a href="Website.aspx">添加站点</a></p>
<asp:GridView ID="GvList" runat="server" AutoGenerateColumns="false" OnRowDeleting="GvList_RowDeleting" OnRowEditing="GvList_RowEditing" OnRowCommand="GvList_RowCommand" OnRowDataBound="GvList_RowDataBound">
<Columns>
<asp:BoundField DataField="WebId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="WebName" DataNavigateUrlFields="WebId" DataNavigateUrlFormatString="Main.aspx?wid={0}" HeaderText="站点名称" />
<asp:BoundField DataField="WebUrl" HeaderText="网址" />
<asp:BoundField DataField="AddTime" HeaderText="添加时间" />
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:TemplateField>
<ItemTemplate>
<asp:LinkButton ID="lbtnCode" runat="server" CommandName="GetCode" CommandArgument='<%# Eval("WebId") %>' Text="获取代码" />
<asp:LinkButton ID="lbtnContent" runat="server" CommandName="SetContent" CommandArgument='<%# Eval("WebId") %>' Text="内容规则" />
<asp:LinkButton ID="lbtnClear" runat="server" CommandName="ClearAll" CommandArgument='<%# Eval("WebId") %>' Text="清零" OnClientClick="return confirm('确认要清零吗？');" />
</ItemTemplate>
</asp:TemplateField>
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Literal ID="LtrPageIndex" runat="server" />
</asp:Content>
