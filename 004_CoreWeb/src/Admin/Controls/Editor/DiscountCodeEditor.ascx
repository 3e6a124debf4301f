<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.DiscountCodeEditor" %>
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
    <div class="<%= GetRegionCSSClass(Code) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="Code" />
        <core:TextBox ID="Code" runat="server" ExtendedTemplate-PropertyName="Code" />
    </div>
    <div class="<%= GetRegionCSSClass(DiscountType) %>">
        <core:FieldView ID="DiscountTypeFieldView" runat="server" InputToDisplayID="DiscountType" />
        <core:DropDownList ID="DiscountType" runat="server" ExtendedTemplate-PropertyName="DiscountType" AutoPostBack="true" />
    </div>
    <div class="<%= GetRegionCSSClass(Amount) %>">
        <core:FieldView ID="AmountFieldView" runat="server" InputToDisplayID="Amount" />
        <core:TextBox ID="Amount" runat="server" ExtendedTemplate-PropertyName="Amount" />
    </div>
    <div class="<%= GetRegionCSSClass(Single) %>">
        <core:FieldView ID="SingleFieldView" runat="server" InputToDisplayID="Single" />
        <core:CheckBox ID="Single" runat="server" ExtendedTemplate-PropertyName="Single" />
    </div>
    <div class="<%= GetRegionCSSClass(ExpiryDate) %>">
        <core:FieldView ID="ExpiryDateFieldView" runat="server" InputToDisplayID="ExpiryDate" />
        <core:DateTextBox ID="ExpiryDate" runat="server" ExtendedTemplate-PropertyName="ExpiryDate" />
    </div>
    <asp:CustomValidator ID="AmountValidator" runat="server" OnServerValidate="AmountServerValidate" Display="None" EnableClientScript="false" ErrorMessage="A percent discount cannot be more than 100." />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
