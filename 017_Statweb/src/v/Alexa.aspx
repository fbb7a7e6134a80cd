<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SAlexa.aspx.cs" Inherits="Stat.web.v.SAlexa" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Alexa" runat="server" /></div>
<div><asp:Literal ID="LtrAlexaList" runat="server" /></div>
</asp:Content>
