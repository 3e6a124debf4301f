<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.ProgressBar" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<div class="progress-bar">
    <img src="<%= norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<Core.Web.Constants.Images>.Current.ProgressBoxImage %>" alt="<%= Value %>%" width="<%= Width %>" height="12"
        style="background: url(<%= norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<Core.Web.Constants.Images>.Current.ProgressBarImage %>) no-repeat <%= ProgressWidth %>px 0;" />
    <span><%= Value %>%</span>
</div>
