<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.Start" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <p>This wizard sets up the shop: it creates the database, its data and the administrator's account.</p>
    <p>Have the database server's address, a database login and the SMTP server's address at hand.</p>
    <div class="buttons">
        <admin:SpanButton ID="Next" runat="server" Title="Next" />
    </div>
</div>
