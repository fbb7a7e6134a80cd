<%@ WebHandler Language="C#" CodeBehind="HdfDayTask.ashx.cs" Class="Stat.web.MyAJAX.HdfDayTask" %>
