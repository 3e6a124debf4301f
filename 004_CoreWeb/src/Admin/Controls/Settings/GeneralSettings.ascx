<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.GeneralSettings" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="settings-editor">
    <admin:ActionResultView ID="ActionResultView" runat="server" />
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <table class="settings">
                <tr>
                    <td class="label"><core:FieldView ID="IsDebugModeFieldView" runat="server" InputToDisplayID="IsDebugMode" /></td>
                    <td class="control"><core:CheckBox ID="IsDebugMode" runat="server" ExtendedTemplate-DisplayName="Debug mode" /></td>
                </tr>
            </table>
        </Body>
    </nc:CollapsableBox>
    <div class="buttons">
        <admin:SpanButton ID="Save" runat="server" Title="Save" ToolTip="Save" />
        <admin:SpanButton ID="Cancel" runat="server" Title="Cancel" ToolTip="Cancel" />
    </div>
</div>
