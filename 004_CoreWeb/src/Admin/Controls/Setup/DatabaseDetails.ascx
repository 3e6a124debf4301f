<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Setup.DatabaseDetails" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="nci" Namespace="norteNia.Controls.Inputs" Assembly="norteNia.Controls" %>
<div class="setup-step">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body><p>The database must exist on the server; the login must be allowed to create tables in it.</p></Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(HostField) %>">
        <core:FieldView ID="HostFieldView" runat="server" InputToDisplayID="HostField" />
        <core:TextBox ID="HostField" runat="server" ExtendedTemplate-DisplayName="Server" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(UsernameField) %>">
        <core:FieldView ID="UsernameFieldView" runat="server" InputToDisplayID="UsernameField" />
        <core:TextBox ID="UsernameField" runat="server" ExtendedTemplate-DisplayName="User" ExtendedTemplate-IsRequired="true" />
    </div>
    <div class="<%= GetRegionCSSClass(PasswordField) %>">
        <core:FieldView ID="PasswordFieldView" runat="server" InputToDisplayID="PasswordField" />
        <core:TextBox ID="PasswordField" runat="server" ExtendedTemplate-DisplayName="Password" ExtendedTemplate-IsRequired="false" TextMode="Password" />
    </div>
    <div class="<%= GetRegionCSSClass(DatabaseField) %>">
        <core:FieldView ID="DatabaseFieldView" runat="server" InputToDisplayID="DatabaseField" />
        <core:TextBox ID="DatabaseField" runat="server" ExtendedTemplate-DisplayName="Database" ExtendedTemplate-IsRequired="true" />
    </div>
    <nci:CustomValidator ID="ConnectionStringValidator" runat="server" OnServerValidate="ValidateConnectionString" Display="None" EnableClientScript="false" />
    <div class="buttons">
        <admin:SpanButton ID="Previous" runat="server" Title="Previous" />
        <admin:SpanButton ID="Test" runat="server" Title="Test connection" />
        <admin:SpanButton ID="Next" runat="server" Title="Next" />
    </div>
</div>
