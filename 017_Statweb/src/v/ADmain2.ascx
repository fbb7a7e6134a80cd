<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="___.aspx.cs" Inherits="Stat.web.v.ADmain2" %>
<asp:Literal ID="ltr_AD_Main2" runat="server" />
