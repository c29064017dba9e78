<%@ WebHandler Language="C#" Class="Web.core._Comment" %>
