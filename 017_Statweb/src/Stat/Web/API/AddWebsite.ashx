<%@ WebHandler Language="C#" CodeBehind="AddWebsite.ashx.cs" Class="Stat.web.API.AddWebsite" %>
