<%@ WebHandler Language="C#" CodeBehind="Clearsitecache.ashx.cs" Class="Stat.web.API.Clearsitecache" %>
