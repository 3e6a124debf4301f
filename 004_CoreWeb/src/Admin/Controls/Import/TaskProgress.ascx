<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Import.TaskProgress" %>
<%@ Register TagPrefix="setup" TagName="ProgressBar" Src="~/Admin/Controls/Setup/ProgressBar.ascx" %>
<div class="task-progress">
    <h3><%= Header %></h3>
    <setup:ProgressBar ID="TaskProgressBar" runat="server" />
    <p class="progress-state"><%= CurrentState %></p>
    <asp:Timer ID="ProgressTimer" runat="server" Interval="1000" Enabled="false" OnTick="ProgressTimerTick" />
</div>
