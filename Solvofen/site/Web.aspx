<%@ Page Language="C#" Inherits="Solvofen.Web.Web" %>
