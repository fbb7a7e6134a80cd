<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MSponsorLink.aspx.cs" Inherits="Stat.web.Manerger.MSponsorLink" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p><a href="?ac=Add">添加赞助链接</a></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="id" HeaderText="编号" />
<asp:BoundField DataField="LinkName" HeaderText="名称" />
<asp:TemplateField HeaderText="样式"><ItemTemplate><%# ForStyle(Eval("LinkImgPath"), Eval("Style")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="LinkURL" HeaderText="网址" />
<asp:BoundField DataField="OrderNum" HeaderText="排序" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsState(Eval("State")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtWebName" runat="server" /></td></tr>
<tr><td>网址：</td><td><asp:TextBox ID="txtWebUrl" runat="server" /></td></tr>
<tr><td>图片：</td><td>
<asp:Panel ID="pnBtnUpLoad" runat="server"><asp:FileUpload ID="fupd" runat="server" /> <asp:Button ID="btnUpFileImg" runat="server" Text="上传" OnClick="btnUpFile1_Click" /></asp:Panel>
<asp:Panel ID="pnSignImg" runat="server" Visible="false"><asp:TextBox ID="txtImgPath" runat="server" /> <asp:Button ID="rebtn" runat="server" Text="重新上传" OnClick="rebtn1_Click" /></asp:Panel>
</td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtInfo" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtSort" runat="server" /></td></tr>
<tr><td>样式：</td><td><asp:RadioButtonList ID="rBtnShowStype" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">文字</asp:ListItem><asp:ListItem Value="1">图片</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">未审</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfFrLinkId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
