<%@ Application Codebehind="Global.asax.cs" Inherits="EVVEVAN.FV2016.Web.MvcApplication" Language="C#" %>
