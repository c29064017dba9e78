<%@ WebHandler Language="C#" Class="Solvofen.Web.core._FeedbackHandler" %>
