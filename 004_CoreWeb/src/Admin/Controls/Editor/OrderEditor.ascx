<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.OrderEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(OrderIDField) %>">
        <core:FieldView ID="OrderIDFieldView" runat="server" InputToDisplayID="OrderIDField" />
        <core:TextBox ID="OrderIDField" runat="server" ExtendedTemplate-PropertyName="PaymentOrderID" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(PostedDateField) %>">
        <core:FieldView ID="PostedDateFieldView" runat="server" InputToDisplayID="PostedDateField" />
        <core:DateTextBox ID="PostedDateField" runat="server" ExtendedTemplate-PropertyName="PostedDate" />
    </div>
    <div class="<%= GetRegionCSSClass(EmailField) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailField" />
        <core:TextBox ID="EmailField" runat="server" ExtendedTemplate-PropertyName="Email" />
    </div>
    <div class="<%= GetRegionCSSClass(StatusField) %>">
        <core:FieldView ID="OrderStatusFieldView" runat="server" InputToDisplayID="StatusField" />
        <core:DropDownList ID="StatusField" runat="server" ExtendedTemplate-PropertyName="PaymentOrderStatus" />
    </div>
    <nc:CollapsableBox ID="CustomerInfoBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(CustomerFirstNameField) %>">
                <core:FieldView ID="CustomerFirstNameFieldView" runat="server" InputToDisplayID="CustomerFirstNameField" />
                <core:TextBox ID="CustomerFirstNameField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.FirstName" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerLastNameField) %>">
                <core:FieldView ID="CustomerLastNameFieldView" runat="server" InputToDisplayID="CustomerLastNameField" />
                <core:TextBox ID="CustomerLastNameField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.LastName" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryAddress1Field) %>">
                <core:FieldView ID="DeliveryAddress1FieldView" runat="server" InputToDisplayID="DeliveryAddress1Field" />
                <core:TextBox ID="DeliveryAddress1Field" runat="server" ExtendedTemplate-PropertyName="DeliveryAddress.AddressLine1" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryAddress2Field) %>">
                <core:FieldView ID="DeliveryAddress2FieldView" runat="server" InputToDisplayID="DeliveryAddress2Field" />
                <core:TextBox ID="DeliveryAddress2Field" runat="server" ExtendedTemplate-PropertyName="DeliveryAddress.AddressLine2" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryTownField) %>">
                <core:FieldView ID="DeliveryTownFieldView" runat="server" InputToDisplayID="DeliveryTownField" />
                <core:TextBox ID="DeliveryTownField" runat="server" ExtendedTemplate-PropertyName="DeliveryAddress.TownName" ExtendedTemplate-DisplayName="Town" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryPostcodeField) %>">
                <core:FieldView ID="DeliveryPostcodeFieldView" runat="server" InputToDisplayID="DeliveryPostcodeField" />
                <core:TextBox ID="DeliveryPostcodeField" runat="server" ExtendedTemplate-PropertyName="DeliveryAddress.Postcode" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerPhoneField) %>">
                <core:FieldView ID="CustomerPhoneFieldView" runat="server" InputToDisplayID="CustomerPhoneField" />
                <core:TextBox ID="CustomerPhoneField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Phone" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerMobileField) %>">
                <core:FieldView ID="CustomerMobileFieldView" runat="server" InputToDisplayID="CustomerMobileField" />
                <core:TextBox ID="CustomerMobileField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Mobile" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerFaxField) %>">
                <core:FieldView ID="CustomerFaxFieldView" runat="server" InputToDisplayID="CustomerFaxField" />
                <core:TextBox ID="CustomerFaxField" runat="server" ExtendedTemplate-PropertyName="CustomerProfile.Fax" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="TotlaInfoBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(DeliveryChargeField) %>">
                <core:FieldView ID="DeliveryChargeFieldView" runat="server" InputToDisplayID="DeliveryChargeField" />
                <core:DropDownList ID="DeliveryChargeField" runat="server" ExtendedTemplate-PropertyName="DeliveryCharge" />
            </div>
            <div class="<%= GetRegionCSSClass(TotalField) %>">
                <core:FieldView ID="TotalFieldView" runat="server" InputToDisplayID="TotalField" />
                <core:TextBox ID="TotalField" runat="server" ExtendedTemplate-PropertyName="Total" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DiscountField) %>">
                <core:FieldView ID="DiscountFieldView" runat="server" InputToDisplayID="DiscountField" />
                <core:TextBox ID="DiscountField" runat="server" ExtendedTemplate-PropertyName="Discount" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(GiftVouchersAmountField) %>">
                <core:FieldView ID="GiftVouchersAmountFieldView" runat="server" InputToDisplayID="GiftVouchersAmountField" />
                <core:TextBox ID="GiftVouchersAmountField" runat="server" ExtendedTemplate-PropertyName="GiftVouchersAmount" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(VATField) %>">
                <core:FieldView ID="VATFieldView" runat="server" InputToDisplayID="VATField" />
                <core:TextBox ID="VATField" runat="server" ExtendedTemplate-PropertyName="VAT" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryChargeAmountField) %>">
                <core:FieldView ID="DeliveryChargeAmountFieldView" runat="server" InputToDisplayID="DeliveryChargeAmountField" />
                <core:TextBox ID="DeliveryChargeAmountField" runat="server" ExtendedTemplate-PropertyName="DeliveryChargesPrice" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
            <div class="<%= GetRegionCSSClass(GrandTotalField) %>">
                <core:FieldView ID="GrandTotalFieldView" runat="server" InputToDisplayID="GrandTotalField" />
                <core:TextBox ID="GrandTotalField" runat="server" ExtendedTemplate-PropertyName="GrandTotal" Enabled="false" ExtendedTemplate-IsForSave="false" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
