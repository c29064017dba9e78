<%@ WebHandler Language="C#" Class="Solvofen.Web.admin.Server.Cache" %>
