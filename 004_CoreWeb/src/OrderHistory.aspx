<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.OrderHistory" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="customers" TagName="OrderList" Src="~/Controls/Customers/OrderList.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="OrderHistoryPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <nbll:UpdatePanel ID="OrdersUpdatePanel" runat="server">
            <ContentTemplate>
                <customers:OrderList ID="OrdersSummary" runat="server" />
                <div class="Buttons">
                    <common:SpanButton ID="UpdateButton" runat="server" />
                </div>
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</asp:Content>
