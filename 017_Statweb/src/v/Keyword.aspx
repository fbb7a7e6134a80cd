<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SKeyword.aspx.cs" Inherits="Stat.web.v.SKeyword" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime, statModel.EngineKeyWord, statModel.EngineId) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrKeyList" runat="server" /></div>
<div><asp:Literal ID="LtrKeywordPageIndex" runat="server" /></div>
</asp:Content>
