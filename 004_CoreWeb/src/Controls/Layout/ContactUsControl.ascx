<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.ContactUsControl" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="layout" TagName="CaptchaInput" Src="~/Controls/Layout/CaptchaInput.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= ClientID %>" class="ContactUsForm">
    <common:PopupValidationSummary ID="ValidationSummary" runat="server" />
    <div class="Field">
        <core:FieldView ID="FirstNameFieldView" runat="server" InputToDisplayID="FirstNameField" />
        <core:TextBox ID="FirstNameField" runat="server" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="Field">
        <core:FieldView ID="LastNameFieldView" runat="server" InputToDisplayID="LastNameField" />
        <core:TextBox ID="LastNameField" runat="server" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="Field">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailField" />
        <core:TextBox ID="EmailField" runat="server" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="Field">
        <core:FieldView ID="ContactNumberFieldView" runat="server" InputToDisplayID="ContactNumberField" />
        <core:TextBox ID="ContactNumberField" runat="server" />
    </div>
    <div class="Field">
        <core:FieldView ID="MessageFieldView" runat="server" InputToDisplayID="MessageField" />
        <core:TextBox ID="MessageField" runat="server" TextMode="MultiLine" Rows="8" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="Field">
        <layout:CaptchaInput ID="CaptchaControl" runat="server" />
    </div>
</div>
