<%@ Page Language="C#" Inherits="Solvofen.Web.core._Feedback" %>
