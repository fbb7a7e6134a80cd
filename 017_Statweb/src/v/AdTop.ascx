<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AdTop.ascx.cs" Inherits="Stat.web.v.AdTop" %>
<asp:Literal ID="ltr_AD_Top" runat="server" />
