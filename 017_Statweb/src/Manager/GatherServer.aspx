<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManagerGatherServer.aspx.cs" Inherits="Stat.web.Manager.GatherServer" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p><a href="?ac=Add">添加采集服务器</a></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="ServerName" HeaderText="名称" />
<asp:BoundField DataField="ServerDomain" HeaderText="域名" />
<asp:BoundField DataField="Speed" HeaderText="速度" />
<asp:BoundField DataField="IsUse" HeaderText="启用" />
<asp:TemplateField HeaderText="开放"><ItemTemplate><%# IsOpen(Eval("IsOpen")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsUse(Eval("ServerDomain")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>域名：</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td>速度：</td><td><asp:TextBox ID="txtSpeed" runat="server" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="TextExp" runat="server" /></td></tr>
<tr><td>启用：</td><td><asp:RadioButtonList ID="rBtnIsUse" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>开放：</td><td><asp:RadioButtonList ID="rBtnIsOpen" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">开放</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
