<%@ WebHandler Language="C#" CodeBehind="HdUpdateShowStype.ashx.cs" Class="Stat.web.MyAJAX.HdUpdateShowStype" %>
