<%@ Page Language="C#" Inherits="Solvofen.Web.verifyimage" %>
