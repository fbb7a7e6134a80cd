<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MWebList.aspx.cs" Inherits="Stat.web.Manerger.MWebList" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server">
<p>关键字：<asp:TextBox ID="txtW" runat="server" /> <asp:Button ID="BtnSearch" runat="server" Text="搜索" OnClick="BtnSearch_Click" CausesValidation="false" /></p>
<asp:GridView ID="gvWebList" runat="server" AutoGenerateColumns="false" OnRowCommand="AddUser" OnRowDataBound="gvWebList_RowDataBound" OnRowDeleting="gvWebList_RowDeleting" OnRowEditing="gvWebList_RowEditing">
<Columns>
<asp:BoundField DataField="WebId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="WebName" DataNavigateUrlFields="WebId" DataNavigateUrlFormatString="/v/Main.aspx?wid={0}" HeaderText="站点名称" />
<asp:BoundField DataField="WebUrl" HeaderText="网址" />
<asp:BoundField DataField="UserId" HeaderText="用户" />
<asp:BoundField DataField="AddTime" HeaderText="添加时间" />
<asp:BoundField DataField="GatherServerID" HeaderText="采集服务器" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnAddUser" runat="server" CommandName="AddUser" CommandArgument='<%# Eval("WebId") %>' Text="添加查看账户" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" CausesValidation="false" />
<asp:CommandField ShowEditButton="true" EditText="修改" CausesValidation="false" />
</Columns>
</asp:GridView>
<asp:Literal ID="PageIndex" runat="server" />
</asp:Panel>
<asp:Panel ID="pnAddUser" runat="server" Visible="false">
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /><asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtUserName" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="用户名已存在" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtUserPWD1" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfWebid" runat="server" /><asp:Button ID="btnSaveUser" runat="server" Text="保存" OnClick="btnSaveUser_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnEditWeb" runat="server" Visible="false">
<table>
<tr><td>站点名称：</td><td><asp:TextBox ID="txtWebName" runat="server" /></td></tr>
<tr><td>站点网址：</td><td><asp:TextBox ID="txtWebUrl" runat="server" /></td></tr>
<tr><td>公开报表：</td><td><asp:Literal ID="ltrPowerList" runat="server" /></td></tr>
<tr><td>显示样式：</td><td><%= Stat.Html.Systems.GetShowStype() %></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfEditWebid" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" CausesValidation="false" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
