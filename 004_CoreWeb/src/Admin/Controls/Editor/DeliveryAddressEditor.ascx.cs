/*
 * Edits a delivery address for the customer held in Global.EntityStorage and keeps the link
 * between customer and address in step with it. OnInit sets up the postcode lookup, picks the text
 * or list address editor and hooks the save events. EntitySavingHandler records whether the
 * address was new. After a successful save, EntitySaveCompleteHandler either binds the new address
 * to the customer or updates the existing binding, passing the IsMain checkbox as the default
 * flag. On render, SetIsMain resets the checkbox from AddressService. A missing customer or
 * address, or a DBException from the service, turns the action result into an error that carries
 * the support email.
 */
using System;
using Core.DBO.Config.Regions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Core.DBO.Static;
using Core.Web.Objects;
using Core.Web.Objects.Controls.Region;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.Common;
using log4net.Core;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryAddressEditor : BeanEditorControl<Address>
    {
        #region Fields

        /// <summary>
        /// Captured before the save so the completion handler can tell a new address from an
        /// existing one.
        /// </summary>
        private bool isEntityNewBeforeSave;

        #endregion

        #region Methods

        #region Interface

        protected static bool IsAddressAsText
        {
            get
            {
                return SiteOptionsCollection.Instance.ContainsKey((int)SiteOptions.AddressAsText) &&
                    SiteOptionsCollection.Instance[(int)SiteOptions.AddressAsText].EqualTo(SiteOptionValues.Enabled);
            }
        }

        #endregion

        #region Implementation

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            InitializePostcode();

            AddressLists.Visible = false == IsAddressAsText;
            AddressFields.Visible = IsAddressAsText;

            this.EntitySaved += EntitySaveCompleteHandler;
            this.EntitySaving += EntitySavingHandler;

            // The label text is the configured "use as default" caption followed by a colon.
            IsMainFieldView.Text = string.Format("{0}:", Config<AddressConfig>.Current.UseAsDefault);
        }

        private void EntitySavingHandler(object sender, norteNia.Core.EventArguments.EventArgs<Address> e)
        {
            isEntityNewBeforeSave = this.Entity.IsNew;
        }

        private void EntitySaveCompleteHandler(object sender, norteNia.Core.EventArguments.EventArgs<Address> e)
        {
            // Binding is tried only when the save itself succeeded; any other result is left
            // untouched.
            if (ActionResult.Result.Equals(norteNia.Core.ActionResults.Success) == false) return;
           
            Customer customer = Global.EntityStorage.GetBean<Customer>().CurrentItem;
            if(customer == null || Entity == null)
            {
                // The message template is filled with the support email address.
                ActionResult = new norteNia.Core.ActionResultDescriptor(
                    norteNia.Core.ActionResults.Error,
                    string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));
                return;
            }
            try
            {
                // New addresses are bound to the customer; existing ones have their binding,
                // including the main flag, updated.
                if (isEntityNewBeforeSave)
                {
                    AddressService.Instance.BindAddressToCustomer(Entity, customer, IsMain.Checked);
                }
                else
                {
                    AddressService.Instance.UpdateAddressCustomerBinding(Entity, customer, IsMain.Checked);
                }
            }
            catch(DBException ex)
            {
                // Database failures are logged and reported as a general error instead of being
                // rethrown.
                Logger.Log(Level.Error, ex.Message);
                ActionResult = new norteNia.Core.ActionResultDescriptor(
                    norteNia.Core.ActionResults.Error,
                    string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));
            }
        }

        private void InitializePostcode()
        {
            Postcode.UseAddressService = SiteOptionsCollection.Instance.IsAddressServiceEnabled;
            Postcode.RelatedControls.Add(AddressLists);
            Postcode.RelatedControls.Add(AddressFields);
            Postcode.RelatedControls.Add(AddressLine1);
            Postcode.RelatedControls.Add(AddressLine2);
            PostcodeFieldView.InputToDisplay = Postcode.PostcodeBox;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            SetIsMain();
        }

        private void SetIsMain()
        {
            Customer customer = Global.EntityStorage.GetBean<Customer>().CurrentItem;

            // With no customer or address the box is left unchecked.
            if (customer == null || Entity == null)
            {
                IsMain.Checked = false;
                return;
            }

            // Set on every render from stored data, so the posted checkbox state is overwritten.
            IsMain.Checked = AddressService.Instance.AddressIsMain(customer, Entity);
        }

        #endregion
        #endregion
    }
}
