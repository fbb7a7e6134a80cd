<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MStatLogo.aspx.cs" Inherits="Stat.web.Manerger.MStatLogo" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<table>
<tr><td><img src="/img/1.gif" alt="" /></td><td><asp:FileUpload ID="fu1" runat="server" /> <asp:Button ID="btn1" runat="server" Text="上传" OnClick="btn1_Click" /></td></tr>
<tr><td><img src="/img/2.gif" alt="" /></td><td><asp:FileUpload ID="fu2" runat="server" /> <asp:Button ID="btn2" runat="server" Text="上传" OnClick="btn2_Click" /></td></tr>
<tr><td><img src="/img/3.gif" alt="" /></td><td><asp:FileUpload ID="fu3" runat="server" /> <asp:Button ID="btn3" runat="server" Text="上传" OnClick="btn3_Click" /></td></tr>
</table>
</asp:Content>
