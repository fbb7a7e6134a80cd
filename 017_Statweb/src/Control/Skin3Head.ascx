<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Skin3Head.ascx.cs" Inherits="Stat.web.Control.Skin3Head" %>
<div><a href="/"><img src="<%= WebLogo %>" alt="" /></a> <%= uName %><%= uData %><%= uSiteList %><%= uExit %></div>
