<%@ WebHandler Language="C#" CodeBehind="Login.ashx.cs" Class="Stat.web.login" %>
