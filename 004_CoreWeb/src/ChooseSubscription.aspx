<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.ChooseSubscription" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="customers" TagName="SubscriptionSelection" Src="~/Controls/Customers/SubscriptionSelection.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ChooseSubscriptionPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <p class="Suggestions"><%= Suggestions %></p>
        <nbll:UpdatePanel ID="ChooseSubscriptionUpdatePanel" runat="server">
            <ContentTemplate>
                <customers:SubscriptionSelection ID="SubscriptionSelectionControl" runat="server" />
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</asp:Content>
