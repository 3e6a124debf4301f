<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.DeliveryChargeEditor" %>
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
    <div class="<%= GetRegionCSSClass(DeliveryMethod) %>">
        <core:FieldView ID="DeliveryMethodFieldView" runat="server" InputToDisplayID="DeliveryMethod" />
        <core:DropDownList ID="DeliveryMethod" runat="server" ExtendedTemplate-PropertyName="DeliveryMethod" />
    </div>
    <div class="<%= GetRegionCSSClass(IntervalStartPrice) %>">
        <core:FieldView ID="IntervalStartPriceFieldView" runat="server" InputToDisplayID="IntervalStartPrice" />
        <core:TextBox ID="IntervalStartPrice" runat="server" ExtendedTemplate-PropertyName="IntervalStartPrice" />
    </div>
    <div class="<%= GetRegionCSSClass(IntervalEndPrice) %>">
        <core:FieldView ID="IntervalEndPriceFieldView" runat="server" InputToDisplayID="IntervalEndPrice" />
        <core:TextBox ID="IntervalEndPrice" runat="server" ExtendedTemplate-PropertyName="IntervalEndPrice" />
    </div>
    <div class="<%= GetRegionCSSClass(Price) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="Price" />
        <core:TextBox ID="Price" runat="server" ExtendedTemplate-PropertyName="Price" />
    </div>
    <asp:CustomValidator ID="IntervalRequiredValidator" runat="server" OnServerValidate="IntervalRequiredValidation" Display="None" EnableClientScript="false" />
    <asp:CustomValidator ID="IntervalCrossValidator" runat="server" OnServerValidate="IntervalCrossValidation" Display="None" EnableClientScript="false" />
    <asp:CustomValidator ID="IntervalExceedingValidator" runat="server" OnServerValidate="IntervalExceedingValidation" Display="None" EnableClientScript="false" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
