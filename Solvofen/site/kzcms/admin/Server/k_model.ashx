<%@ WebHandler Language="C#" Class="Web.admin.Server.Model" %>
