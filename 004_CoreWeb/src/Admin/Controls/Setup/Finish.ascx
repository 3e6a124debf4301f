<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.Finish" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <p>The database is ready. Finish builds the search index, saves the configuration and leaves setup mode.</p>
    <div class="buttons">
        <admin:SpanButton ID="Previous" runat="server" Title="Previous" />
        <admin:SpanButton ID="FinishButton" runat="server" Title="Finish" />
    </div>
</div>
