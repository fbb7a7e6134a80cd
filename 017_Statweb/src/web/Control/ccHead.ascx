<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Foot.aspx.cs" Inherits="web.Control.ccHead" %>
<%@ Register Src="~/v/AdTop.ascx" TagPrefix="uc" TagName="AdTop" %>
<div><a href="/"><img src="<%= WebLogo %>" alt="" /></a> <%= uName %><%= uData %><%= uSiteList %><%= uExit %></div>
<uc:AdTop ID="AdTop1" runat="server" />
