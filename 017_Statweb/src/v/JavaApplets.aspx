<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SJavaApplets.aspx.cs" Inherits="Stat.web.v.SJavaApplets" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_JavaApplet" runat="server" /></div>
<div><asp:Literal ID="LtrJavaAppletList" runat="server" /></div>
</asp:Content>
