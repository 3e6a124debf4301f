<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Implements Interface="norteNia.BLL.Controls.IBreadCrumbsPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<%@ Import Namespace="norteNia.BLL.Utilities" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<script runat="server">
    // The page a paid order ends on (UrlBuilder.ThankYouUrl, and GetThankYouPageUrl, "ThankYou/<order>.aspx",
    // after the payment notice), as does an order to be paid by invoice (Config/Web/PaymentPages.xml): the
    // "thank you" content page, with the order's number when given.
    private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

    public List<BreadCrumbsItem> Path
    {
        get { return path; }
    }

    protected Core.DBO.Entity.Content.ContentPage ThankYouPage
    {
        get { return ContentPageManager.ThankYou; }
    }

    protected string OrderID
    {
        get { return RequestParamParser.InGet(Config<UrlConstants>.Current.OrderIdRequestParam, string.Empty); }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        Metadata.Title = Config<MetaDataConfig>.Current.ThankYouTitle;
        Metadata.Name = ThankYouPage != null ? ThankYouPage.Header : Config<MetaDataConfig>.Current.ThankYouHeader;
        path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
        path.Add(new BreadCrumbsItem(Metadata.Name));
    }
</script>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ThankYouPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <% if (ThankYouPage != null) { %><div class="Content"><%= ThankYouPage.Content %></div><% } %>
        <% if (!string.IsNullOrEmpty(OrderID)) { %>
        <p class="OrderNumber"><%= Config<UI>.Current.OrderNumber %>: <strong><%= HttpUtility.HtmlEncode(OrderID) %></strong></p>
        <p><%= Config<UI>.Current.OrderDetailsSentText %></p>
        <% } %>
    </div>
</asp:Content>
