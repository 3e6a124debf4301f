<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.DeliveryAddressEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="region" Namespace="Core.Web.Objects.Controls.Region" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="DeliveryAddressTextEditor" Src="~/Admin/Controls/Editor/DeliveryAddressTextEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="DeliveryAddressListEditor" Src="~/Admin/Controls/Editor/DeliveryAddressListEditor.ascx" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Postcode.PostcodeBox) %>">
        <core:FieldView ID="PostcodeFieldView" runat="server" />
        <core:PostcodeLookup ID="Postcode" runat="server" PropertyName="Postcode" Target="Admin" />
    </div>
    <div class="<%= GetRegionCSSClass(AddressLine1) %>">
        <core:FieldView ID="AddressLine1FieldView" runat="server" InputToDisplayID="AddressLine1" />
        <region:AddressLineTextBox ID="AddressLine1" runat="server" ExtendedTemplate-PropertyName="AddressLine1" LineNumber="0" />
    </div>
    <div class="<%= GetRegionCSSClass(AddressLine2) %>">
        <core:FieldView ID="AddressLine2FieldView" runat="server" InputToDisplayID="AddressLine2" />
        <region:AddressLineTextBox ID="AddressLine2" runat="server" ExtendedTemplate-PropertyName="AddressLine2" LineNumber="1" />
    </div>
    <admin:DeliveryAddressTextEditor ID="AddressFields" runat="server" Template-PropertyName="Town" />
    <admin:DeliveryAddressListEditor ID="AddressLists" runat="server" Template-PropertyName="Town" />
    <div class="input-region">
        <asp:Label ID="IsMainFieldView" runat="server" AssociatedControlID="IsMain" />
        <asp:CheckBox ID="IsMain" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
