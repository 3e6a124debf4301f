<%@ Application Language="C#" Inherits="Core.Web.Global" %>
