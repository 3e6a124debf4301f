<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Implements Interface="norteNia.BLL.Controls.IBreadCrumbsPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.ICustomerPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.DBO.Entity.Customers" %>
<%@ Import Namespace="Core.DBO.Service.Customers" %>
<%@ Import Namespace="Core.DBO.Service.Regions" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="customers" TagName="CheckoutDetailsEditor" Src="~/Controls/Customers/CheckoutDetailsEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<script runat="server">
    // The signed-in customer's first checkout step (UrlBuilder.ConfirmPersonalDetailsUrl, the basket's
    // "Proceed to checkout"): the customer confirms the details and the delivery address of the order,
    // as a guest does on Checkout.aspx, then goes on to ConfirmOrder. Visitors who are not signed in
    // go to the authorization page (log in, register or check out as a guest).
    private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
    private Customer currentCustomer;

    public List<BreadCrumbsItem> Path
    {
        get { return path; }
    }

    public Customer CurrentCustomer
    {
        get
        {
            if (currentCustomer == null)
            {
                currentCustomer = CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
            }
            return currentCustomer;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        Metadata.Title = Config<MetaDataConfig>.Current.ConfirmPersonalDetailsTitle;
        Metadata.Name = Config<MetaDataConfig>.Current.ConfirmPersonalDetailsHeader;
        path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
        path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader, UrlBuilder.BasketUrl));
        path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmPersonalDetailsHeader));

        if (BasketStorage.Instance.IsEmpty)
        {
            Response.Redirect(UrlBuilder.BasketUrl);
        }
        if (CurrentCustomer == null)
        {
            Response.Redirect(UrlBuilder.Authorization);
        }

        // Each visit (not its postbacks) shows the details kept on the basket order, otherwise the
        // customer's profile, e-mail and main delivery address. The form's profile stays in the
        // session after an order, while its e-mail does not.
        if (!IsPostBack)
        {
            if (BasketStorage.Instance.Order.CustomerProfile != null && BasketStorage.Instance.Order.DeliveryAddress != null)
            {
                CheckoutForm.Entity = BasketStorage.Instance.Order.CustomerProfile;
                CheckoutForm.Email = BasketStorage.Instance.Order.Email;
                CheckoutForm.DeliveryAddress = BasketStorage.Instance.Order.DeliveryAddress;
            }
            else
            {
                CheckoutForm.Entity = CurrentCustomer.CustomerProfile;
                CheckoutForm.Email = CurrentCustomer.Account.Email;
                CheckoutForm.DeliveryAddress = AddressService.Instance.GetMainDeliveryAddress(CurrentCustomer.CustomerID) ?? new Core.DBO.Entity.Regions.Address();
            }
        }
        CheckoutForm.SubmitScript = SaveButton.PostbackReference;
        CheckoutForm.EntitySaved += CheckoutFormEntitySaved;

        SaveButton.Title = Config<UI>.Current.SaveAndProceedButtonTitle;
        BackButton.Title = Config<UI>.Current.BackButtonTitle;
    }

    protected void SaveHandler(object sender, EventArgs e)
    {
        CheckoutForm.Save();
    }

    protected void BackHandler(object sender, EventArgs e)
    {
        Response.Redirect(UrlBuilder.BasketUrl);
    }

    private void CheckoutFormEntitySaved(object sender, norteNia.DAL.Commands.EntityActionEventArgs<CustomerProfile> e)
    {
        if (e.ActionResult.IsSuccess)
        {
            BasketStorage.Instance.Order.CustomerProfile = CheckoutForm.Entity;
            BasketStorage.Instance.Order.Email = CheckoutForm.Email;
            BasketStorage.Instance.Order.DeliveryAddress = CheckoutForm.DeliveryAddress;
            Response.Redirect(UrlBuilder.ConfirmOrderUrl);
        }
    }
</script>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="CheckoutPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <nbll:UpdatePanel ID="DetailsUpdatePanel" runat="server">
            <ContentTemplate>
                <customers:CheckoutDetailsEditor ID="CheckoutForm" runat="server" />
                <div class="Buttons">
                    <common:SpanButton ID="BackButton" runat="server" OnClick="BackHandler" />
                    <common:SpanButton ID="SaveButton" runat="server" OnClick="SaveHandler" />
                </div>
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</asp:Content>
