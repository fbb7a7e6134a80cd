<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebsiteRule.aspx.cs" Inherits="Stat.web.v.WebsiteRole" MasterPageFile="~/v/UsersAddEdit.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtRuleName" runat="server" /></td></tr>
<tr><td>规则：</td><td><asp:TextBox ID="txtRuleContent" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="rBtnType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">栏目</asp:ListItem><asp:ListItem Value="0">内容</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnIsUse" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtSort" runat="server" /></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfWebid" runat="server" /><asp:HiddenField ID="hdfRuleId" runat="server" /><asp:Button ID="btnSaveRule" runat="server" Text="保存" OnClick="btnSaveRule_Click" /></td></tr>
</table>
</asp:Content>
