<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MStmp.aspx.cs" Inherits="Stat.web.Manerger.MStmp" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p><a href="?ac=Add">添加邮件账户</a></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="MailSmtp" HeaderText="SMTP" />
<asp:BoundField DataField="MailName" HeaderText="邮箱" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# IsState(Eval("State")) %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>SMTP：</td><td><asp:TextBox ID="txtStmp" runat="server" /></td></tr>
<tr><td>邮箱：</td><td><asp:TextBox ID="txtEName" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtEPass" runat="server" /></td></tr>
<tr><td>邮件模板：</td><td><asp:TextBox ID="txtInfo" runat="server" TextMode="MultiLine" /><br />可用：{用户名}、{新密码}、{当前时间}</td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">正常</asp:ListItem><asp:ListItem Value="0">停止</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfStmpId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
