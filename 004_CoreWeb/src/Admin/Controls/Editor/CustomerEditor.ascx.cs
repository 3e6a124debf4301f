/*
 * Drives the admin form for a customer record. OnInit sets up the data sources for the
 * advertisement source, title and currency drop-downs, the postcode lookup and the save events.
 * InitializeEntity gives new customers empty nested objects, Validate copies the login and
 * password into the entity, and SetExtendedValues sets the default role and raises the
 * advertisement source count. Site options decide whether email doubles as the login and whether
 * the address is edited as free text or as lists. Before a save isEntityNewBeforeSave records
 * whether the customer was new, and after the save that flag picks a Creation or Update log entry.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.Core.Logging;
using Core.DBO.Config.Customers;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Web.Constants;
using norteNia.BLL.Security.Static;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Validators;
using log4net.Core;
using Core.Web.Objects;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Entity.Security;
using Core.Web.Objects.Controls.Region;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.DBO.Service.Customers;

using norteNia.Core.Model;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class CustomerEditor : BeanEditorControl<Customer>
    {
        #region Fields

        /// <summary>
        /// Key looked up in ModulesCollection by IsAdvertisementSourceEnabled.
        /// </summary>
        private const int AdvertisementSourcesModuleId = 6;

        /// <summary>
        /// Written by CustomerEditorEntitySaving and read by CustomerEditorEntitySaved, so the log
        /// entry reflects whether the customer was new before the save ran.
        /// </summary>
        private bool isEntityNewBeforeSave;

        #endregion

        #region Methods

        #region Interface

        /// <summary>
        /// False when the module is missing or its Enabled value is null; only an explicit true
        /// gives true.
        /// </summary>
        protected static bool IsAdvertisementSourceEnabled
        {
            get
            {
                Module module = ModulesCollection.Instance[AdvertisementSourcesModuleId];

                if (module == null) return false;

                bool? enabled = module.Enabled;

                if (enabled.HasValue == false) return false;

                return module.Enabled.Value;
            }
        }

        protected static bool IsUseEmailAsLoginEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(SiteOptions.UseEmailAsLogin);
            }
        }

        protected static bool IsAccountPaymentEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(SiteOptions.AccountPaymentEnabled);
            }
        }

        /// <summary>
        /// Needs both the option key and the Enabled value; with no key stored the result is false,
        /// so the list-based address editor is shown.
        /// </summary>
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

            // This first filter hides deleted sources; for new customers EntityLoadCompleteHandler
            // later replaces it.
            AdvertisementSource.Factory = Factory<AdvertisementSource>.Current;
            AdvertisementSource.TextField = "Title";
            AdvertisementSource.Condition = Expression.Equal("IsDeleted", false);

            TitleField.Factory = Factory<Core.DBO.Entity.Titles.Title>.Current;
            TitleField.OrderField = "TitleID";

            CurrencyField.Factory = Factory<Core.DBO.Entity.Currencies.Currency>.Current;
            CurrencyField.OrderField = "Name";
            CurrencyField.TextField = "Name";

            InitializePostcode();

            // Runs on every data bind and switches the advertisement drop-down between editable
            // and read-only.
            DataBinding += EntityLoadCompleteHandler;

            // Exactly one of the two address editors is visible, chosen by IsAddressAsText.
            AddressLists.Visible = false == IsAddressAsText;
            AddressFields.Visible = IsAddressAsText;

            AddScriptReferences();

            // The saving handler records newness that the saved handler reads afterwards.
            this.EntitySaving += CustomerEditorEntitySaving;
            this.EntitySaved += CustomerEditorEntitySaved;
        }

        protected override void InitializeEntity(Customer inputEntity)
        {
            base.InitializeEntity(inputEntity);

            // Only new customers get placeholder nested objects, so properties such as
            // Account.AccountType or CustomerProfile.Town are non-null when the form binds; a null
            // or existing entity is left alone.
            if(inputEntity != null && inputEntity.IsNew)
            {
                inputEntity.Account = new Account { AccountType = new AccountType() };
                inputEntity.CustomerProfile = new CustomerProfile
                {
                    Title = new Core.DBO.Entity.Titles.Title(),
                    Town = new Core.DBO.Entity.Regions.Town()
                };
                inputEntity.AdvertisementSource = new AdvertisementSource();
            }
        }

        private void InitializePostcode()
        {
            // Both address editors are registered with the lookup, whichever one is visible.
            Postcode.UseAddressService = SiteOptionsCollection.Instance.IsAddressServiceEnabled;
            Postcode.RelatedControls.Add(AddressLists);
            Postcode.RelatedControls.Add(AddressFields);
            Postcode.RelatedControls.Add(Address);
            Postcode.RelatedControls.Add(Address2);
            PostcodeFieldView.InputToDisplay = Postcode.PostcodeBox;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AddClearPasswordScripts();

            // Empty text is replaced with the configured never-logged-in message.
            if (string.IsNullOrEmpty(LastLoginDate.Text))
            {
                LastLoginDate.Text = Config<Core.Web.Constants.UI.UI>.Current.NeverLogIn;
            }
        }

        private void AddClearPasswordScripts()
        {
            // The key is the box's client ID plus a shared suffix, so each box gets its own
            // registration; the template receives only the client ID.
            ClientScriptManager.RegisterStartUpScript(
                string.Concat(this.Password.ClientID, Config<JSConstants>.Current.ClearScript),
                string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, this.Password.ClientID));

            ClientScriptManager.RegisterStartUpScript(
                string.Concat(this.Confirmation.ClientID, Config<JSConstants>.Current.ClearScript),
                string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, this.Confirmation.ClientID));
        }

        public override void Validate()
        {
            // With email as login the login field is no longer required and takes the email value,
            // so a blank login box does not fail.
            if (IsUseEmailAsLoginEnabled)
            {
                Login.Template.IsRequired = false;
                Login.PropertyValue = Email.PropertyValue;
            }
            // The confirmation is checked against the password text posted in this request.
            Confirmation.Template.Validators.Add(new ConfirmValidator(Password.Text, Password.Template.DisplayName));
            base.Validate();
            // The entity's password changes only when both boxes pass; after a failed match the
            // stored password is left as it was.
            if (Password.IsValid && Confirmation.IsValid)
            {
                this.Entity.Account.Password = Password.Text;
            }
        }

        protected override void SetExtendedValues()
        {
            base.SetExtendedValues();
            
            // Only new customers get the default customer role and count toward their
            // advertisement source; for example, a source with Count 4 becomes 5 when a new
            // customer picks it.
            if (this.Entity != null && this.Entity.IsNew)
            {
                
                Entity.Account.AccountType = RoleService.Instance.GetDefaultRole(AuthorityLevels.Customer);
                if (Entity.AdvertisementSource != null)
                {
                    Entity.AdvertisementSource.Count = Entity.AdvertisementSource.Count + 1;
                }
            }

            // The drop-down is locked after every pass, for new and existing customers alike.
            AdvertisementSource.Enabled = false;
        }


        /// <summary>
        /// Existing customers with valid passwords and no new password typed get a fixed mask in
        /// both boxes instead of the real value. Otherwise the posted text is echoed back,
        /// JavaScript-encoded so it is safe inside the script string.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // An empty password box, or one still holding the mask, means no new password was
            // typed.
            if (this.Entity != null && this.Entity.IsNew == false && Password.IsValid && Confirmation.IsValid
                && (string.IsNullOrEmpty(Password.Text) || Password.Text == "**********"))
            {
                ClientScriptManager.RegisterStartUpScript(
                    string.Concat( this.Password.ClientID, Config<JSConstants>.Current.FillScript), 
                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Password.ClientID, "**********"));

                ClientScriptManager.RegisterStartUpScript(
                    string.Concat(this.Confirmation.ClientID, Config<JSConstants>.Current.FillScript), 
                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Confirmation.ClientID, "**********"));

            }
            else
            {
                // Covers new customers, failed validation or a typed password; for example, after
                // a failed confirmation both boxes are refilled with what was posted.
                ClientScriptManager.RegisterStartUpScript(
                    string.Concat(this.Password.ClientID, Config<JSConstants>.Current.FillScript), 
                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Password.ClientID, HttpUtility.JavaScriptStringEncode(this.Password.Text)));

                ClientScriptManager.RegisterStartUpScript(
                    string.Concat(this.Confirmation.ClientID, Config<JSConstants>.Current.FillScript), 
                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Confirmation.ClientID, HttpUtility.JavaScriptStringEncode(this.Confirmation.Text)));
            }
            // The template is formatted with the client IDs of the editor, BalanceRegion and
            // HasAccount, in that order.
            ClientScriptManager.RegisterStartUpScript(
                Config<JSConstants>.Current.CustomerEditorInitializeScriptName,
                    string.Format(Config<JSConstants>.Current.CustomerEditorInitializeClientScript, this.ClientID, BalanceRegion.ClientID, HasAccount.ClientID));
        }

        private void CustomerEditorEntitySaved(object sender, norteNia.DAL.Commands.EntityActionEventArgs<Customer> e)
        {
            // Nothing is logged without a saved item.
            if (e == null || e.Item == null) return;

            // Uses the flag captured before the save; for example, a customer that was new when
            // saving began is logged as Creation.
            ModificationTypes eventType = isEntityNewBeforeSave ? ModificationTypes.Creation : ModificationTypes.Update;
            Core.BLL.Logging.EntityLogger.Notify(e.Item, eventType);
        }

        private void CustomerEditorEntitySaving(object sender, norteNia.Core.EventArguments.EventArgs<Customer> e)
        {
            // With no item the save is treated as a creation.
            if (e == null || e.Item == null)
            {
                isEntityNewBeforeSave = true;
                return;
            }

            isEntityNewBeforeSave = e.Item.IsNew;
        }

        private void EntityLoadCompleteHandler(object sender, EventArgs args)
        {
            // New customers get an editable drop-down filtered by the service's condition, which
            // replaces the one set in OnInit.
            if (Entity != null && Entity.IsNew)
            {
                AdvertisementSource.Enabled = true;
                AdvertisementSource.Condition = AdvertisementSourceService.Instance.GetAdvertisementSourceCondition();
            }
            else
            {
                // Existing customers see only their own source, as a single read-only item;
                // clearing first removes any earlier items.
                AdvertisementSource.Items.Clear();

                if(Entity != null && Entity.AdvertisementSource != null && Entity.AdvertisementSource.AdvertisementSourceID != null)
                {
                    AdvertisementSource.Items.Add(
                        new System.Web.UI.WebControls.ListItem(
                            Entity.AdvertisementSource.Title, Entity.AdvertisementSource.AdvertisementSourceID.ToString()));

                    AdvertisementSource.Template.IsForceDataBind = false;
                    AdvertisementSource.Enabled = false;
                }
                else
                {
                    // With no stored source, the default item shows the configured "none" text.
                    AdvertisementSource.DefaultItemText = Config<AdvertisementSourceConfig>.Current.None;
                }
            }
        }

        public void ClearAddress()
        {
            // Clears only the editor that IsAddressAsText makes visible.
            if (IsAddressAsText) AddressFields.Clear();
            else AddressLists.Clear();
        }

        private void AddScriptReferences()
        {
            ScriptManager manager = ScriptManager.GetCurrent(Page);
            
            // With a ScriptManager on the page, the scripts go through it; otherwise they are
            // included through ClientScript under fixed keys, which registers each include once
            // per page.
            if (manager != null)
            {
                manager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CustomerEditorClientScriptFileName));
                manager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
            }
            else
            {
                Page.ClientScript.RegisterClientScriptInclude("CustomerEditor", BaseApplication.ApplicationPath + Config<JSConstants>.Current.CustomerEditorClientScriptFileName);
                Page.ClientScript.RegisterClientScriptInclude("CommonScript", BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName);
            }
        }

        #endregion
        #endregion

    }
}
