<%@ WebHandler Language="C#" CodeBehind="hdCheckUser.ashx.cs" Class="web.MyAJAX.HdCheckUser" %>
