<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.Installation" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="setup" TagName="ProgressBar" Src="~/Admin/Controls/Setup/ProgressBar.ascx" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <setup:ProgressBar ID="SetupProgressBar" runat="server" />
    <p class="progress-state"><%= CurrentState %></p>
    <asp:Timer ID="progressTimer" runat="server" Interval="1000" Enabled="false" OnTick="ProgressTimerTick" />
    <div class="buttons">
        <admin:SpanButton ID="Previous" runat="server" Title="Previous" />
        <admin:SpanButton ID="Next" runat="server" Title="Next" />
    </div>
</div>
