<%@ WebHandler Language="C#" Class="Solvofen.Web.core._Feedback1" %>
