<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Ad_Txt.ascx.cs" Inherits="Stat.web.v.Ad_Txt" %>
<asp:Literal ID="ltr_AD_Txt" runat="server" />
