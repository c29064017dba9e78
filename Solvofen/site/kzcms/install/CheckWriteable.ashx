<%@ WebHandler Language="C#" Class="Solvofen.Web.kzcms.install.CheckWriteable" %>
