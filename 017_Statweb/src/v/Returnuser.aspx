<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SReturnuser.aspx.cs" Inherits="Stat.web.v.SReturnuser" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_ReUser" runat="server" /></div>
<div><asp:Literal ID="LtrReUserList" runat="server" /></div>
</asp:Content>
