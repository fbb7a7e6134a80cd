<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manager_Master.aspx.cs" Inherits="Stat.web.Manager.Master" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnUserList" runat="server">
<p><a href="?ac=add">添加管理员</a> 关键字：<asp:TextBox ID="txtW" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
<asp:GridView ID="gvUserList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvUserList_RowDataBound" OnRowDeleting="gvUserList_RowDeleting" OnRowEditing="gvUserList_RowEditing" OnRowCommand="gvUserList_RowCommand">
<Columns>
<asp:BoundField DataField="UserId" HeaderText="编号" />
<asp:BoundField DataField="UserName" HeaderText="用户名" />
<asp:BoundField DataField="UserGroup" HeaderText="类型" />
<asp:BoundField DataField="UserEmail" HeaderText="E-mail" />
<asp:BoundField DataField="UserState" HeaderText="状态" />
<asp:BoundField DataField="AddTime" HeaderText="添加时间" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnPower" runat="server" CommandName="editPower" CommandArgument='<%# Eval("UserId") %>' Text="权限" /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" EditText="修改" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Literal ID="ltrPageIndex" runat="server" />
</asp:Panel>
<asp:Panel ID="pnUserAdd" runat="server" Visible="false">
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /><asp:HiddenField ID="hdfUserId" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtUserPWD1" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认密码：</td><td><asp:TextBox ID="txtUserPWD2" runat="server" TextMode="Password" /></td></tr>
<tr><td>E-mail：</td><td><asp:TextBox ID="txtUEmail" runat="server" /></td></tr>
<tr><td>QQ：</td><td><asp:TextBox ID="txtUQQ" runat="server" /></td></tr>
<tr><td>系统编号：</td><td><asp:TextBox ID="txtSysID" runat="server" /></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="rBtnList" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfOldPWD" runat="server" /><asp:Button ID="btnSaveUser" runat="server" Text="保存" OnClick="btnSaveUser_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnPower" runat="server" Visible="false">
<p>管理员：<asp:Literal ID="ltrMasterName" runat="server" /></p>
<asp:Literal ID="ltrPowerList" runat="server" />
<asp:HiddenField ID="hdfEditMasterId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存权限" OnClick="btnEditSave_Click" />
</asp:Panel>
</asp:Content>
