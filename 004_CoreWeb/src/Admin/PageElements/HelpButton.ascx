<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.HelpButton" %>
