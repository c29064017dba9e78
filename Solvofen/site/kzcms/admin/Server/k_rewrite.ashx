<%@ WebHandler Language="C#" Class="Solvofen.Web.kzcms.admin.Server.Rewrite" %>
