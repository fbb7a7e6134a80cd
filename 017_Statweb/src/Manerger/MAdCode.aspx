<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MAdCode.aspx.cs" Inherits="Stat.web.Manerger.MAdCode" MasterPageFile="~/Manerger/Manger.Master" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p><a href="?ac=Add">添加代码广告</a></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="Title" HeaderText="名称" />
<asp:TemplateField HeaderText="位置"><ItemTemplate><%# IsPosit(Eval("Posit")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsState(Eval("State")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>代码：</td><td><asp:TextBox ID="txtCode" runat="server" TextMode="MultiLine" Rows="6" Columns="80" /></td></tr>
<tr><td>位置：</td><td><asp:DropDownList ID="dpdPosition" runat="server"><asp:ListItem Value="0">统计底部</asp:ListItem><asp:ListItem Value="1">“当前位置”右侧</asp:ListItem><asp:ListItem Value="2">站点列表 中间</asp:ListItem><asp:ListItem Value="3">统计顶部</asp:ListItem><asp:ListItem Value="4">站点列表 (通栏)</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfAdId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
