<%@ Page Language="C#" Inherits="Web.core._Article" %>
