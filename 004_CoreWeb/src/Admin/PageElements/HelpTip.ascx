<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.HelpTip" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div class="help-tip">
    <h3><%= UI.Current.HelpTips %></h3>
    <h4><%= HttpUtility.HtmlEncode(HelpArticleTitle) %></h4>
    <div><%= HelpArticleContent %></div>
</div>
