<%@ WebHandler Language="C#" CodeBehind="Count.ashx.cs" Class="Stat.web.Count" %>
