<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ADmain2.ascx.cs" Inherits="Stat.web.v.ADmain2" %>
<asp:Literal ID="ltr_AD_Main2" runat="server" />
