<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.AttributeValues.CustomerAttributesEditorControl" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerAttributesEditor" Src="~/Admin/Controls/Binding/AttributeValues/CustomerAttributesEditor.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<div class="editor">
    <nc:CollapsableBox ID="CollapsableBox" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
            <admin:CustomerAttributesEditor ID="AttributeValues" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
