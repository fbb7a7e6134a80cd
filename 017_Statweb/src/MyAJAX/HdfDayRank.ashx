<%@ WebHandler Language="C#" CodeBehind="HdfDayRank.ashx.cs" Class="Stat.web.MyAJAX.HdfDayRank" %>
