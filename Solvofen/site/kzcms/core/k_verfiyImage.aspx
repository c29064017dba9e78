<%@ Page Language="C#" Inherits="Solvofen.Web.core.VerifyImage" %>
