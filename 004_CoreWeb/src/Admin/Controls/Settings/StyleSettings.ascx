<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.StyleSettings" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<div class="settings-editor">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="ActionResultView" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <h3>Front end styles</h3>
            <p>A zip archive of the files under Files/ (styles, images).</p>
            <admin:FileUpload ID="frontEndStyleUpload" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Body>
            <h3>Administration styles</h3>
            <p>A zip archive of the files under Admin/Files/ (styles, images).</p>
            <admin:FileUpload ID="backEndStyleUpload" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="buttons">
        <admin:SpanButton ID="Save" runat="server" />
    </div>
</div>
