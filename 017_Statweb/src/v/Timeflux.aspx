<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Timeflux.aspx.cs" Inherits="Stat.web.v.STimeflux" MasterPageFile="~/v/ST.Master" %>
<asp:Content ContentPlaceHolderID="cpNAV" runat="server"><%= Stat.Html.ViewNav.GetNavigation(statModel.WebID, statModel.StartTime, statModel.EndTime) %></asp:Content>
<asp:Content ContentPlaceHolderID="cpMain" runat="server">
<div><asp:Literal ID="LtrRp_Day" runat="server" /></div>
<div><asp:Literal ID="LtrDayRp_PageIndex" runat="server" /></div>
<div><asp:Literal ID="LtrDayList" runat="server" /></div>
<div><asp:Literal ID="LtrDayPageIndex" runat="server" /></div>
<div><asp:Literal ID="LtrRp_Hour" runat="server" /></div>
<div><asp:Literal ID="LtrHourList" runat="server" /></div>
</asp:Content>
