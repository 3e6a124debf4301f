<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ProductImageViewer" %>
<%@ Register TagPrefix="admin" TagName="ProductImages" Src="~/Admin/Controls/ProductImages.ascx" %>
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
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(FileLabel) %>">
        <core:FieldView ID="FileFieldView" runat="server" InputToDisplayID="FileLabel" />
        <core:Label ID="FileLabel" runat="server" Template-PropertyName="FileName" />
    </div>
    <div class="<%= GetRegionCSSClass(IsMainLabel) %>">
        <core:BooleanLabel ID="IsMainLabel" runat="server" Template-PropertyName="IsMain" />
    </div>
    <div class="region">
        <asp:Label ID="ImageFieldView" runat="server" />
        <admin:ProductImages ID="ProductImages" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
