<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BotAD_All.ascx.cs" Inherits="Stat.web.v.BotAD_All" %>
<asp:Literal ID="ltr_AD_Bot" runat="server" />
