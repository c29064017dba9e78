<%@ Page Language="C#" Inherits="Solvofen.Web.admin.logout" %>
