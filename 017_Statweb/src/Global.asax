<%@ Application Codebehind="Global.asax.cs" Inherits="Stat.web.Global" Language="C#" %>
