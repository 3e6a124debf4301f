<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.SubscriptionOfferEditor" %>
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
    <div class="<%= GetRegionCSSClass(Title) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="Title" />
        <core:TextBox ID="Title" runat="server" ExtendedTemplate-PropertyName="Product.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(Description) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="Description" />
        <core:TextArea ID="Description" runat="server" ExtendedTemplate-PropertyName="Product.Description" />
    </div>
    <div class="<%= GetRegionCSSClass(Length) %>">
        <core:FieldView ID="LengthFieldView" runat="server" InputToDisplayID="Length" />
        <core:TextBox ID="Length" runat="server" ExtendedTemplate-PropertyName="Length" />
    </div>
    <div class="<%= GetRegionCSSClass(Price) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="Price" />
        <core:TextBox ID="Price" runat="server" ExtendedTemplate-PropertyName="Product.Price" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
