<%@ Page Language="C#" Inherits="Core.Web.Admin.Pages.LimitationPage" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= HttpUtility.HtmlEncode(Metadata.Title) %></title>
</head>
<body>
    <div class="limitation">
        <p><%= UI.Current.LimitationDescription %></p>
        <p>
            <a href="<%= Config<UrlConstants>.Current.LimitationPageUrl %>"><%= UI.Current.ViewAllFeatures %></a>
            <a href="<%= Config<UrlConstants>.Current.OrderEcommerceUrl %>"><%= UI.Current.BuyFullVersion %></a>
        </p>
    </div>
</body>
</html>
