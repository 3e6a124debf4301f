<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.SubscriptionOfferViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(TitleLabel) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleLabel" />
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Product.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:WysiwygLabel ID="DescriptionLabel" runat="server" Template-PropertyName="Product.Description" />
    </div>
    <div class="<%= GetRegionCSSClass(LengthLabel) %>">
        <core:FieldView ID="LengthFieldView" runat="server" InputToDisplayID="LengthLabel" />
        <core:Label ID="LengthLabel" runat="server" Template-PropertyName="Length" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceLabel) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceLabel" />
        <core:Label ID="PriceLabel" runat="server" Template-PropertyName="Product.Price" FormatAsMoney="true" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
