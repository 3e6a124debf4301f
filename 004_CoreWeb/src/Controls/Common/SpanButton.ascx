<%@ Control Language="C#" Inherits="Core.Web.Controls.Common.SpanButton" %>
<a href="javascript:void(0);" onclick="<%= PostbackReference %> return false;" class="<%= CssClass %>"><span><%= Title %></span></a>
