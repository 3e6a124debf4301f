/*
 * Collects customer details for a checkout without an account. OnInit sets metadata and
 * breadcrumbs, then sends visitors whose current user maps to a customer, and visitors with an
 * empty basket, to the home page. Otherwise it fills CheckoutForm from the profile, email and
 * delivery address already stored on the basket order, or from a blank profile. It also wires
 * SaveButton and the EntitySaved event. A successful save stores a success message in the session,
 * copies the form's profile, email and delivery address onto the basket order and redirects to
 * order confirmation.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Service.Customers;
using Core.Web.Controls.Basket;
using Core.Web.Controls.Common;
using Core.Web.Controls.Customers;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Commands;
using Core.DBO.Entity.Customers;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Web;

namespace Core.Web
{
    public partial class Checkout : BaseFrontPage, IBreadCrumbsPage
    {
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        private Customer currentCustomer = null;

        public Customer CurrentCustomer
        {
            get
            {
                // The customer is cached only when one is found; a null result triggers a new
                // lookup on each access.
                if (currentCustomer == null)
                {
                    currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                }
                return currentCustomer;
            }
        }

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }
        #endregion

        #region • События страницы
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            FillMetadata();

            BuildSitePath();

            // Response.Redirect ends the request, so nothing below runs for these visitors; by
            // then the metadata and breadcrumbs above are already set.
            if (CurrentCustomer != null || BasketStorage.Instance.IsEmpty)
            {
                Response.Redirect(UrlBuilder.Home);
            }

            if (CheckoutForm.Entity == null)
            {
                // Details that the EntitySaved handler stored on the order are shown again on a
                // later request, so the form is not blank in that case.
                if (BasketStorage.Instance.Order.CustomerProfile != null)
                {
                    CheckoutForm.Entity = BasketStorage.Instance.Order.CustomerProfile;
                    CheckoutForm.Email = BasketStorage.Instance.Order.Email;
                    CheckoutForm.DeliveryAddress = BasketStorage.Instance.Order.DeliveryAddress;
                }
                else
                {
                    CheckoutForm.Entity = new CustomerProfile();
                }
            }
            CheckoutForm.SubmitScript = SaveButton.PostbackReference;
            // The subscription belongs to this page instance, so it is repeated on every request.
            CheckoutForm.EntitySaved += CheckoutForm_EntitySaved;

            InitializeButtonTitles();
        }
        #endregion

        #region • Обработчики событий формы
        protected void SaveHandler(object sender, EventArgs e)
        {
            CheckoutForm.Save();
        }

        protected void ResetFields(object sender, EventArgs e)
        {
            CheckoutForm.ClearForm();
        }
        #endregion

        #region • Обработчики событий компонента формы
        private void CheckoutForm_EntitySaved(object sender, EntityActionEventArgs<CustomerProfile> e)
        {
            // A failed save leaves the order untouched, and no redirect happens.
            if (e.ActionResult.IsSuccess)
            {
                ApplicationInstance.Instance.SessionActionResult.ActionResult = 
                    new ActionResultDescriptor(ActionResults.Success, 
                    Config<Messages>.Current.DetailsChangedSuccessMessage);

                // The order takes the form's current values, the same three that OnInit reads back
                // when the form has no entity.
                BasketStorage.Instance.Order.CustomerProfile = CheckoutForm.Entity;
                BasketStorage.Instance.Order.Email = CheckoutForm.Email;
                BasketStorage.Instance.Order.DeliveryAddress = CheckoutForm.DeliveryAddress;

                Response.Redirect(UrlBuilder.ConfirmOrderUrl);           
            }
        }
        #endregion

        #region • Методы подготовки страницы
        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));

            // The basket crumb links back to the basket; the checkout crumb that follows stands
            // for the current page and has no link.
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader, UrlBuilder.BasketUrl));

            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.CheckoutHeader));
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.CheckoutTitle;
            Metadata.Name = Config<MetaDataConfig>.Current.CheckoutHeader;
        }

        private void InitializeButtonTitles()
        {
            SaveButton.Title = Config<Constants.UI.UI>.Current.SaveButtonTitle;
            ResetButton.Title = Config<Constants.UI.UI>.Current.ResetFieldsButtonTitle;
        }
        #endregion
    }
}
