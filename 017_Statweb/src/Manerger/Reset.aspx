<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reset.aspx.cs" Inherits="Stat.web.Manerger.Reset" MasterPageFile="~/Manerger/Manger.Master" %>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<p>清除全部缓存并重启应用程序。</p>
<asp:Button ID="Button1" runat="server" Text="清除缓存并重启" OnClick="Button1_Click" OnClientClick="return confirm('确认要重启吗？');" />
</asp:Content>
