<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Navigate.aspx.cs" Inherits="Stat.web.Manerger.Navigate" MasterPageFile="~/Manerger/Manger.Master" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p><a href="?ac=Add">添加导航</a></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="title" HeaderText="名称" />
<asp:BoundField DataField="Source" HeaderText="链接" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsPass(Eval("IsPass")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="推荐"><ItemTemplate><%# IsTop(Eval("IsTop")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>链接：</td><td><asp:TextBox ID="txtSource" runat="server" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="content1" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnIsPass" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">禁止</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>推荐：</td><td><asp:RadioButtonList ID="rBtnIsTop" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">推荐</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
