<%@ WebHandler Language="C#" Class="Web.admin.Server.User" %>
