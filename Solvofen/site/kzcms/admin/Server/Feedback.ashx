<%@ WebHandler Language="C#" Class="Web.admin.Server.Feedback" %>
