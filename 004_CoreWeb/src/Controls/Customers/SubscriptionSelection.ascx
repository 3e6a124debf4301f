<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.SubscriptionSelection" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<div id="<%= ClientID %>" class="SubscriptionSelection">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" SeeInContainers="true" />
    <common:PopupActionResult ID="ActionResultView" runat="server" />
    <h3><%= Config<UI>.Current.ChooseYourSubscription %></h3>
    <nbll:UpdatePanel ID="SubscriptionUpdatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <div class="<%= GetRegionCSSClass(SubscriptionField) %>">
                <core:FieldView ID="SubscriptionFieldView" runat="server" InputToDisplayID="SubscriptionField" />
                <core:DropDownList ID="SubscriptionField" runat="server" ExtendedTemplate-IsRequired="true" />
            </div>
            <div class="Description"><%= CurrentSubscriptionDescription %></div>
        </ContentTemplate>
    </nbll:UpdatePanel>
    <nbll:UpdatePanel ID="SubscriptionOfferUpdatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <div class="<%= GetRegionCSSClass(SubscriptionOfferField) %>">
                <core:FieldView ID="SubscriptionOfferFieldView" runat="server" InputToDisplayID="SubscriptionOfferField" />
                <core:DropDownList ID="SubscriptionOfferField" runat="server" ExtendedTemplate-IsRequired="true" />
            </div>
            <p class="Price"><%= CurrentSubscriptionOfferPrice %></p>
            <p class="Duration"><%= CurrentSubscriptionOfferDuration %></p>
            <div class="Description"><%= CurrentSubscriptionOfferDescription %></div>
        </ContentTemplate>
    </nbll:UpdatePanel>
    <div class="Buttons">
        <common:SpanButton ID="CancelButton" runat="server" OnClick="CancelHandler" />
        <common:SpanButton ID="SaveButton" runat="server" OnClick="SaveHandler" />
    </div>
</div>
