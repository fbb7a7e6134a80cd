<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BotAD.ascx.cs" Inherits="Stat.web.v.BotAD" %>
<asp:Literal ID="ltr_AD_Bot" runat="server" />
