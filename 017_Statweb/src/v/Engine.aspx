<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SEngine.aspx.cs" Inherits="Stat.web.v.SEngine" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Engine" runat="server" /></div>
<div><asp:Literal ID="LtrEngineList" runat="server" /></div>
<asp:GridView ID="GridView1" runat="server" />
</asp:Content>
