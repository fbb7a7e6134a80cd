<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MMessage.aspx.cs" Inherits="Stat.web.Manerger.MMessage" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="title" HeaderText="标题" />
<asp:BoundField DataField="Author" HeaderText="留言人" />
<asp:BoundField DataField="AddTime" HeaderText="时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsPass(Eval("IsPass")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Literal ID="ltrPageIndex" runat="server" />
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>留言人：</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox ID="txtSource" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="contentMsg" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>审核：</td><td><asp:RadioButtonList ID="rBtnIsPass" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">通过</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
