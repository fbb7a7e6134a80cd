<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SEngineList.aspx.cs" Inherits="Stat.web.v.SEngineList" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(searchModel.WebID, searchModel.StartTime, searchModel.EndTime, searchModel.KeyWord, searchModel.EngineID) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrEngineList" runat="server" /></div>
<div><asp:Literal ID="LtrEnginePageIndex" runat="server" /></div>
</asp:Content>
