<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Implements Interface="norteNia.BLL.Controls.IBreadCrumbsPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.IOrderPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.DBO.Service.Customers" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="basket" TagName="OrderSummary" Src="~/Controls/Basket/OrderSummary.ascx" %>
<%@ Register TagPrefix="basket" TagName="DiscountList" Src="~/Controls/Basket/DiscountList.ascx" %>
<%@ Register TagPrefix="vouchers" TagName="VoucherApplying" Src="~/Controls/Vouchers/VoucherApplying.ascx" %>
<script runat="server">
    // The order's last step before the payment method (UrlBuilder.ConfirmOrderUrl, reached from
    // ConfirmPersonalDetails, Checkout and registration): the items and totals of the basket, the
    // delivery charge, discount codes, gift vouchers and the agreement to the terms. "Proceed" keeps
    // the chosen delivery charge on the basket and goes on to SelectPaymentMethod.
    private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

    public List<BreadCrumbsItem> Path
    {
        get { return path; }
    }

    // The total the gift vouchers may cover (VoucherApplying).
    public decimal GrandTotal
    {
        get { return Summary.GrandTotal; }
    }

    protected bool IsCustomerLoggedIn
    {
        get { return CustomerService.Instance.IsCustomerLoggedIn(true); }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        Metadata.Title = Config<MetaDataConfig>.Current.ConfirmOrderTitle;
        Metadata.Name = Config<MetaDataConfig>.Current.ConfirmOrderHeader;
        path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
        path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader, UrlBuilder.BasketUrl));
        if (IsCustomerLoggedIn)
        {
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmPersonalDetailsHeader, UrlBuilder.ConfirmPersonalDetailsUrl));
        }
        else
        {
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.CheckoutHeader, UrlBuilder.Checkout));
        }
        path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmOrderHeader));

        // An empty basket goes back to the basket; a guest who gave no details yet goes to the
        // authorization page (log in, register or check out as a guest).
        if (BasketStorage.Instance.IsEmpty)
        {
            Response.Redirect(UrlBuilder.BasketUrl);
        }
        if (!IsCustomerLoggedIn && BasketStorage.Instance.Order.CustomerProfile == null)
        {
            Response.Redirect(UrlBuilder.Authorization);
        }
        // A customer who comes straight from registration orders to the delivery address given there.
        if (IsCustomerLoggedIn && BasketStorage.Instance.Order.DeliveryAddress == null)
        {
            Core.DBO.Entity.Customers.Customer customer = CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
            if (customer != null)
            {
                BasketStorage.Instance.Order.DeliveryAddress = Core.DBO.Service.Regions.AddressService.Instance.GetMainDeliveryAddress(customer.CustomerID);
            }
        }

        ActionResultView.ActionResultSource = norteNia.BLL.Web.ApplicationInstance.Instance.SessionActionResult;
        BackButton.Title = Config<UI>.Current.BackButtonTitle;
        ProceedButton.Title = Config<UI>.Current.ProceedButtonTitle;
    }

    protected void BackHandler(object sender, EventArgs e)
    {
        Response.Redirect(IsCustomerLoggedIn ? UrlBuilder.ConfirmPersonalDetailsUrl : UrlBuilder.Checkout);
    }

    protected void ProceedHandler(object sender, EventArgs e)
    {
        Summary.Validate();
        if (Summary.IsValid)
        {
            Core.DBO.Entity.Delivery.DeliveryCharge delivery = Summary.Delivery;
            BasketStorage.Instance.DeliveryChargeID = delivery != null ? delivery.DeliveryChargeID : null;
            BasketStorage.Instance.DeliveryChargePrice = delivery != null ? delivery.Price : null;
            Response.Redirect(UrlBuilder.SelectPaymentMethodUrl);
        }
    }
</script>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ConfirmOrderPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <common:PopupActionResult ID="ActionResultView" runat="server" />
        <basket:OrderSummary ID="Summary" runat="server" />
        <basket:DiscountList ID="DiscountList" runat="server" />
        <vouchers:VoucherApplying ID="Vouchers" runat="server" />
        <div class="Buttons">
            <common:SpanButton ID="BackButton" runat="server" OnClick="BackHandler" />
            <common:SpanButton ID="ProceedButton" runat="server" OnClick="ProceedHandler" />
        </div>
    </div>
</asp:Content>
