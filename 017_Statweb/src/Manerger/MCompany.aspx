<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManagerMCompany.aspx.cs" Inherits="Stat.web.Manerger.MCompany" MasterPageFile="~/Manerger/Manger.Master" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<asp:Panel ID="pnWebList" runat="server" />
<asp:Panel ID="pnEditWeb" runat="server">
<table>
<tr><td>公司简介：</td><td><textarea id="txtGSJJ" runat="server" rows="5" cols="80"></textarea></td></tr>
<tr><td>产品介绍：</td><td><textarea id="txtCCJS" runat="server" rows="5" cols="80"></textarea></td></tr>
<tr><td>人才招聘：</td><td><textarea id="txtRCZP" runat="server" rows="5" cols="80"></textarea></td></tr>
<tr><td>联系我们：</td><td><textarea id="txtLXWM" runat="server" rows="5" cols="80"></textarea></td></tr>
<tr><td></td><td><asp:HiddenField ID="hdfId" runat="server" /><asp:Button ID="btnEditSave" runat="server" Text="保存" OnClick="btnEditSave_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
