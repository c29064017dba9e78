<%@ Page Language="C#" Inherits="Solvofen.Web.kzcms.install.Install" %>
