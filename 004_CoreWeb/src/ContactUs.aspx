<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.ContactUs" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="layout" TagName="ContactUsControl" Src="~/Controls/Layout/ContactUsControl.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="ContactUsContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <h1><%= UI.Current.ContactUsHeader %></h1>
    <common:PopupActionResult ID="ActionResult" runat="server" />
    <nbll:UpdatePanel ID="ContactUsUpdatePanel" runat="server">
        <ContentTemplate>
            <common:PopupValidationSummary ID="PopupSummary" runat="server" Visible="false" />
            <layout:ContactUsControl ID="ContactUsControl" runat="server" />
            <div class="Buttons">
                <common:SpanButton ID="SendButton" runat="server" OnClick="SendHandler" />
                <common:SpanButton ID="ResetButton" runat="server" OnClick="ResetFields" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
