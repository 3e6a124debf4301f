<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.SettingsEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<div class="settings-editor">
    <admin:ValidationSummary ID="Errors" runat="server" />
    <admin:ActionResultView ID="ActionResultView" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <h3><%= Title %></h3>
            <table class="settings">
                <asp:PlaceHolder ID="SettingControlsArea" runat="server" />
            </table>
        </Body>
    </nc:CollapsableBox>
    <div class="buttons">
        <admin:SpanButton ID="Save" runat="server" />
        <admin:SpanButton ID="Cancel" runat="server" />
    </div>
</div>
