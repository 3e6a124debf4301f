<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.OrderViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="OrderItemsViewer" Src="~/Admin/Controls/Viewer/OrderItemsViewer.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(OrderIDField) %>">
        <core:FieldView ID="OrderIDFieldView" runat="server" InputToDisplayID="OrderIDField" />
        <core:Label ID="OrderIDField" runat="server" Template-PropertyName="PaymentOrderID" />
    </div>
    <div class="<%= GetRegionCSSClass(PostedDateField) %>">
        <core:FieldView ID="PostedDateFieldView" runat="server" InputToDisplayID="PostedDateField" />
        <core:Label ID="PostedDateField" runat="server" Template-PropertyName="PostedDate" />
    </div>
    <div class="<%= GetRegionCSSClass(EmailField) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailField" />
        <core:Label ID="EmailField" runat="server" Template-PropertyName="Email" />
    </div>
    <div class="<%= GetRegionCSSClass(StatusField) %>">
        <core:FieldView ID="OrderStatusFieldView" runat="server" InputToDisplayID="StatusField" />
        <core:Label ID="StatusField" runat="server" Template-PropertyName="PaymentOrderStatus.Name" />
    </div>
    <nc:CollapsableBox ID="CollapsableBox2" runat="server">
        <Body>
            <admin:OrderItemsViewer ID="ItemsViewer" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="CustomerInfoBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(CustomerFirstNameField) %>">
                <core:FieldView ID="CustomerFirstNameFieldView" runat="server" InputToDisplayID="CustomerFirstNameField" />
                <core:Label ID="CustomerFirstNameField" runat="server" Template-PropertyName="CustomerProfile.FirstName" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerLastNameField) %>">
                <core:FieldView ID="CustomerLastNameFieldView" runat="server" InputToDisplayID="CustomerLastNameField" />
                <core:Label ID="CustomerLastNameField" runat="server" Template-PropertyName="CustomerProfile.LastName" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryAddress1Field) %>">
                <core:FieldView ID="DeliveryAddress1FieldView" runat="server" InputToDisplayID="DeliveryAddress1Field" />
                <core:Label ID="DeliveryAddress1Field" runat="server" Template-PropertyName="DeliveryAddress.AddressLine1" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryAddress2Field) %>">
                <core:FieldView ID="DeliveryAddress2FieldView" runat="server" InputToDisplayID="DeliveryAddress2Field" />
                <core:Label ID="DeliveryAddress2Field" runat="server" Template-PropertyName="DeliveryAddress.AddressLine2" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryTownField) %>">
                <core:FieldView ID="DeliveryTownFieldView" runat="server" InputToDisplayID="DeliveryTownField" />
                <core:Label ID="DeliveryTownField" runat="server" Template-PropertyName="DeliveryAddress.TownName" Template-DisplayName="Town" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryPostcodeField) %>">
                <core:FieldView ID="DeliveryPostcodeFieldView" runat="server" InputToDisplayID="DeliveryPostcodeField" />
                <core:Label ID="DeliveryPostcodeField" runat="server" Template-PropertyName="DeliveryAddress.Postcode" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerPhoneField) %>">
                <core:FieldView ID="CustomerPhoneFieldView" runat="server" InputToDisplayID="CustomerPhoneField" />
                <core:Label ID="CustomerPhoneField" runat="server" Template-PropertyName="CustomerProfile.Phone" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerMobileField) %>">
                <core:FieldView ID="CustomerMobileFieldView" runat="server" InputToDisplayID="CustomerMobileField" />
                <core:Label ID="CustomerMobileField" runat="server" Template-PropertyName="CustomerProfile.Mobile" />
            </div>
            <div class="<%= GetRegionCSSClass(CustomerFaxField) %>">
                <core:FieldView ID="CustomerFaxFieldView" runat="server" InputToDisplayID="CustomerFaxField" />
                <core:Label ID="CustomerFaxField" runat="server" Template-PropertyName="CustomerProfile.Fax" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="TotlaInfoBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(DeliveryChargeField) %>">
                <core:FieldView ID="DeliveryChargeFieldView" runat="server" InputToDisplayID="DeliveryChargeField" />
                <core:Label ID="DeliveryChargeField" runat="server" Template-PropertyName="DeliveryCharge.Name" Template-DisplayName="Delivery charge" />
            </div>
            <div class="<%= GetRegionCSSClass(TotalField) %>">
                <core:FieldView ID="TotalFieldView" runat="server" InputToDisplayID="TotalField" />
                <core:Label ID="TotalField" runat="server" Template-PropertyName="Total" FormatAsMoney="true" />
            </div>
            <div class="<%= GetRegionCSSClass(DiscountField) %>">
                <core:FieldView ID="DiscountFieldView" runat="server" InputToDisplayID="DiscountField" />
                <core:Label ID="DiscountField" runat="server" Template-PropertyName="Discount" FormatAsMoney="true" />
            </div>
            <div class="<%= GetRegionCSSClass(GiftVouchersAmountField) %>">
                <core:FieldView ID="GiftVouchersAmountFieldView" runat="server" InputToDisplayID="GiftVouchersAmountField" />
                <core:Label ID="GiftVouchersAmountField" runat="server" Template-PropertyName="GiftVouchersAmount" FormatAsMoney="true" />
            </div>
            <div class="<%= GetRegionCSSClass(VATField) %>">
                <core:FieldView ID="VATFieldView" runat="server" InputToDisplayID="VATField" />
                <core:Label ID="VATField" runat="server" Template-PropertyName="VAT" FormatAsMoney="true" />
            </div>
            <div class="<%= GetRegionCSSClass(DeliveryChargeAmountField) %>">
                <core:FieldView ID="DeliveryChargeAmountFieldView" runat="server" InputToDisplayID="DeliveryChargeAmountField" />
                <core:Label ID="DeliveryChargeAmountField" runat="server" Template-PropertyName="DeliveryChargesPrice" FormatAsMoney="true" />
            </div>
            <div class="<%= GetRegionCSSClass(GrandTotalField) %>">
                <core:FieldView ID="GrandTotalFieldView" runat="server" InputToDisplayID="GrandTotalField" />
                <core:Label ID="GrandTotalField" runat="server" Template-PropertyName="GrandTotal" FormatAsMoney="true" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
