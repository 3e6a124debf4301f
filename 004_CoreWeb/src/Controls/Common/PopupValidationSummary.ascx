<%@ Control Language="C#" Inherits="Core.Web.Controls.Common.PopupValidationSummary" %>
