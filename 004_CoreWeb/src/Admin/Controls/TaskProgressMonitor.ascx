<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.TaskProgressMonitor" %>
<div class="progress-bar">
    <span class="progress-title"><%= Title %></span>
    <img id="<%= ProgressBarID %>" src="<%= ProgressBoxImage %>" alt="<%= CurrentProgress %>%" width="<%= Width %>" height="12"
        style="background: url(<%= ProgressBarImage %>) no-repeat <%= ProgressWidth %>px 0;" />
    <span id="<%= StateFieldID %>"><%= HttpUtility.HtmlEncode(CurrentState) %></span>
</div>
