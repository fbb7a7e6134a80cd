<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebsiteStructure.aspx.cs" Inherits="Stat.web.v.WebsiteStructure" MasterPageFile="~/v/UsersAddEdit.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<h3><%= websiteName %> 的内容分类规则</h3>
<p><a href="WebsiteRole.aspx?wid=<%= webid %>">添加规则</a></p>
<asp:GridView ID="GvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvList_RowDataBound" OnRowDeleting="GvList_RowDeleting" OnRowEditing="GvList_RowEditing">
<Columns>
<asp:BoundField DataField="id" HeaderText="编号" />
<asp:BoundField DataField="Name" HeaderText="名称" />
<asp:BoundField DataField="Rule" HeaderText="规则" />
<asp:BoundField DataField="Type" HeaderText="类型" />
<asp:BoundField DataField="IsUse" HeaderText="状态" />
<asp:BoundField DataField="Sort" HeaderText="排序" />
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Literal ID="LtrPageIndex" runat="server" />
</asp:Content>
