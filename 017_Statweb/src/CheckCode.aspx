<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="CheckCode.aspx.cs" Inherits="CheckCode" ContentType="image/gif" %>
