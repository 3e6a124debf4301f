<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Limitations" %>
