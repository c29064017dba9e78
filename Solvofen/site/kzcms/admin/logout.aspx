<%@ Page Language="C#" Inherits="Web.admin.logout" %>
