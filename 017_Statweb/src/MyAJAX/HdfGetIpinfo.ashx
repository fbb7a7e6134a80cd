<%@ WebHandler Language="C#" CodeBehind="HdfGetIpinfo.ashx.cs" Class="Stat.web.MyAJAX.HdfGetIpinfo" %>
