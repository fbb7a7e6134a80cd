<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SProvince.aspx.cs" Inherits="Stat.web.v.SProvince" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Province" runat="server" /></div>
<div><asp:Literal ID="LtrProvinceList" runat="server" /></div>
</asp:Content>
