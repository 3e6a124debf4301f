/*
 * Edits a customer together with its main delivery address. The customer's own fields go through
 * the base editor, and a nested DeliveryAddressEditor holds the delivery Address. The customer is
 * also stored under a fixed key, so the Entity getter can recover it on a later request when the
 * base has none. Validate, IsValid and FillEntity each run the base first and then the delivery
 * editor. Saving is split across two events: BeforeSavingHandler records whether the customer was
 * new, and AfterSavingHandler, on success, saves and binds the delivery address and counts the
 * chosen advertisement source for a new customer only.
 */
using System;
using System.Text;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using norteNia.Validation.Validators;
using Core.Web.Objects.Controls;
using Core.Web.Controls.Common;
using Core.DBO.Config.Customers;
using Core.DBO.Config.Regions;
using Core.Web.Constants;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using norteNia.Controls.Utilities;
using norteNia.Controls;
using Core.DBO.Entity.Titles;
using norteNia.BLL.Security.Static;
using Core.DBO.Service.Security;
using Core.DBO.Entity.Currencies;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Security;
using norteNia.Controls.Inputs;

namespace Core.Web.Controls.Customers
{
    public partial class CustomerDetailsForm : CoreEditorControl<Customer>
    {
        /// <summary>
        /// Key used with SaveItem and LoadItem, so the Entity setter and getter read and write the
        /// same stored copy of the customer.
        /// </summary>
        private const string entityKey = "entity";
        /// <summary>
        /// Captured in BeforeSavingHandler so that AfterSavingHandler knows whether this save
        /// created the customer; it stays true until a save starts.
        /// </summary>
        private bool isEntityNew = true;
        /// <summary>
        /// Copied to all three collapsible blocks in OnInit, so it must be set before OnInit runs
        /// to have any effect.
        /// </summary>
        private bool isExpanded = true;

        protected static bool IsUseEmailAsLoginEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption( SiteOptions.UseEmailAsLogin ); }
        }

        protected static bool IsAddressAsText
        {
            get { return SiteOptionsCollection.Instance.CheckOption( SiteOptions.AddressAsText ); }
        }

        protected static bool IsAdvertisementSourceEnabled
        {
            get
            {
                // A missing entry 6, or one whose Enabled flag has no value, is treated as
                // disabled.
                Module advertisementSourceModule = ModulesCollection.Instance[6];
                if ( advertisementSourceModule != null && advertisementSourceModule.Enabled.HasValue )
                {
                    return advertisementSourceModule.Enabled.Value;
                }

                return false;
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }

        public virtual string SubmitScript { get; set; }

        public virtual Address DeliveryAddress
        {
            get { return DeliveryAddressEditor.Entity; }
            set { DeliveryAddressEditor.Entity = value; }
        }

        public override Customer Entity
        {
            get
            {
                Customer customer = base.Entity;
                // When the base editor holds no customer, falls back to the stored copy under
                // entityKey; the result is null only when neither source has one.
                if ( customer == null && StateContainsItem<Customer>( entityKey ) )
                {
                    customer = LoadItem<Customer>( entityKey );
                }

                return customer;
            }
            set
            {
                base.Entity = value;
                // The customer is stored for the getter's fallback, then the delivery editor is
                // reloaded so it matches the newly assigned customer.
                SaveItem( entityKey, value );
                UpdateDeliveryAddress( value );
            }
        }

        /// <summary>
        /// Only a new customer receives the default customer role; edits to an existing customer
        /// leave it alone. The advertisement source is counted after the save.
        /// </summary>
        protected override void SetExtendedValues()
        {
            base.SetExtendedValues();
            // Entity goes through the getter here, so a customer recovered from the stored copy
            // also gets the default role when it is new.
            if ( Entity != null && Entity.IsNew )
            {
                Entity.Account.AccountType = RoleService.Instance.GetDefaultRole( AuthorityLevels.Customer );
            }
        }

        public override bool IsValid
        {
            get { return base.IsValid && DeliveryAddressEditor.IsValid; }
        }

        public override void Validate()
        {
            // When e-mail doubles as login, the login field stops being required on its own and
            // takes the e-mail value, so the login validators check the e-mail address.
            if ( IsUseEmailAsLoginEnabled )
            {
                LoginField.Template.IsRequired = false;
                LoginField.PropertyValue = EmailField.PropertyValue;
            }

            // The validator is built from the password's current text and added before
            // base.Validate, so the confirm field is compared with what was just typed.
            ConfirmPasswordField.Template.Validators.Add( new ConfirmValidator( PasswordField.Text, PasswordField.Template.DisplayName ) );

            base.Validate();
            DeliveryAddressEditor.Validate();

            // IsValid covers both the base fields and the delivery editor, so the messages are
            // reworded when either part failed; e.g. "Item with entered login already exists"
            // becomes "A customer with this login already exists", and a message without the
            // phrase is left unchanged.
            if ( !IsValid )
            {
                LoginField.ErrorMessage = LoginField.ErrorMessage.Replace( "Item with entered", "A customer with this" );
                EmailField.ErrorMessage = EmailField.ErrorMessage.Replace( "Item with entered", "A customer with this" );
            }
        }

        public override void FillEntity()
        {
            // Base fields are copied into the customer first, then the delivery editor fills its
            // own Address entity.
            base.FillEntity();
            DeliveryAddressEditor.FillEntity();
        }

        protected override void OnInit( System.EventArgs e )
        {
            // The billing address name is given to both address editors before base.OnInit;
            // DeliveryAddressEditor assigns the delivery name at the same point in its own OnInit.
            AddressFields.ControlName = Config<AddressConfig>.Current.BillingAddress;
            AddressLists.ControlName = Config<AddressConfig>.Current.BillingAddress;

            base.OnInit( e );

            InitDropDowns();
            InitAddressVisibility();
            InitializePostcode();

            // The delivery editor is loaded from the customer only on the first request; on
            // postbacks it is not reloaded here.
            if ( !IsPostBack )
            {
                UpdateDeliveryAddress( Entity );
            }

            // Control instances are rebuilt on every request, so the save handlers must be
            // attached on each one.
            EntitySaving += BeforeSavingHandler;
            EntitySaved += AfterSavingHandler;

            PersonalDetailsBlock.IsExpanded = IsExpanded;
            BiilingAddressBlock.IsExpanded = IsExpanded;
            DeliveryAddressBlock.IsExpanded = IsExpanded;

            InitializeSectionNames();
        }

        private void BeforeSavingHandler( object sender, norteNia.Core.EventArguments.EventArgs<Customer> e )
        {
            // Runs before the save, while IsNew still reports whether the customer is being
            // created.
            isEntityNew = e.Item.IsNew;
        }

        private void AfterSavingHandler( object sender, norteNia.DAL.Commands.EntityActionEventArgs<Customer> e )
        {
            // Nothing happens after a failed save. The delivery address is saved before it is
            // bound to the saved customer.
            if ( e.ActionResult.IsSuccess )
            {
                DeliveryAddressEditor.Save();
                if ( DeliveryAddressEditor.Entity != null )
                {
                    AddressService.Instance.BindAddressToCustomer( DeliveryAddressEditor.Entity, e.Item );
                }
                // Only a newly created customer adds one to the chosen source's Count and saves
                // it; e.g. a source at 41 becomes 42. Editing an existing customer never changes
                // the count, and no choice means no change.
                if ( isEntityNew && IsAdvertisementSourceEnabled )
                {
                    AdvertisementSource source = AdvertisementSourceField.PropertyValue as AdvertisementSource;
                    if ( source != null )
                    {
                        source.Count += 1;
                        source.Save();
                    }
                }
            }
        }

        private void InitAddressVisibility()
        {
            // Exactly one of the two billing address editors is shown and saved: the lists when
            // AddressAsText is off, the text fields when it is on.
            AddressLists.Visible = !IsAddressAsText;
            AddressLists.IsForSave = !IsAddressAsText;
            AddressFields.Visible = IsAddressAsText;
            AddressFields.Template.IsForSave = IsAddressAsText;
        }

        /// <summary>
        /// The postcode look-up fills the billing address lines and town.
        /// </summary>
        private void InitializePostcode()
        {
            PostcodeField.UseAddressService = SiteOptionsCollection.Instance.IsAddressServiceEnabled;
            PostcodeField.Renderer = new Objects.Controls.Renderers.PostcodeLookupFrontRenderer();
            PostcodeField.RelatedControls.Add( AddressLists );
            PostcodeField.RelatedControls.Add( AddressFields );
            PostcodeField.RelatedControls.Add( AddressField );
            PostcodeField.RelatedControls.Add( Address2Field );
            PostcodeFieldView.InputToDisplay = PostcodeField.PostcodeBox;
        }

        private void InitDropDowns()
        {
            TitleField.Factory = Factory<Title>.Current;
            TitleField.OrderField = "TitleID";

            AdvertisementSourceField.Factory = Factory<AdvertisementSource>.Current;
            AdvertisementSourceField.TextField = "Title";
            AdvertisementSourceField.OrderField = "Title";
            // Deleted advertisement sources are left out of the list.
            AdvertisementSourceField.Condition = Expression.Equal( "IsDeleted", false );

            CurrencyField.Factory = Factory<Currency>.Current;
            CurrencyField.TextField = "Name";
            CurrencyField.OrderField = "Name";
        }

        public void ClearForm()
        {
            // Clears every IRichInput that PageManager finds under this control.
            foreach (IRichInput setting in PageManager.GetControls<IRichInput>( this ))
            {
                setting.Clear();
            }
        }

        protected override void OnLoad( System.EventArgs e )
        {
            base.OnLoad( e );

            // The advertisement source can only be chosen while creating a customer; for an
            // existing or missing customer the list is disabled.
            AdvertisementSourceField.Enabled = Entity != null && Entity.IsNew;
        }

        protected override void OnPreRender( System.EventArgs e )
        {
            base.OnPreRender( e );
            // Registered at pre-render, after postback handling has settled the password fields'
            // text and validity, which AddClearPasswordScripts reads.
            AddClearPasswordScripts();
            AddSubmitScript();
        }

        private void AddClearPasswordScripts()
        {
            // For an existing customer whose password fields passed validation and hold no new
            // password, the fields are filled with a fixed mask instead of the real value; in every
            // other case the text the user typed is written back.
            if ( Entity != null && !Entity.IsNew && PasswordField.IsValid && ConfirmPasswordField.IsValid
                 && ( String.IsNullOrEmpty( PasswordField.Text ) || PasswordField.Text == "**********" ) )
            {
                ClientScriptManager.RegisterStartUpScript( PasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                                                           String.Format( Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, "**********" ) );
                ClientScriptManager.RegisterStartUpScript( ConfirmPasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                                                           String.Format( Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, ConfirmPasswordField.ClientID, "**********" ) );
            }
            else
            {
                // Typed text goes through EncodeScriptString before it is placed into the fill
                // template.
                ClientScriptManager.RegisterStartUpScript( PasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                                                           String.Format( Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, EncodeScriptString( PasswordField.Text ) ) );
                ClientScriptManager.RegisterStartUpScript( ConfirmPasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                                                           String.Format( Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, ConfirmPasswordField.ClientID, EncodeScriptString( ConfirmPasswordField.Text ) ) );
            }
            // Both fields get a clear-on-focus handler in either branch.
            ClientScriptManager.RegisterStartUpScript( PasswordField.ClientID + Config<JSConstants>.Current.ClearScript, 
                                                       String.Format( Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, PasswordField.ClientID ) );
            ClientScriptManager.RegisterStartUpScript( ConfirmPasswordField.ClientID + Config<JSConstants>.Current.ClearScript,
                                                       String.Format( Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, ConfirmPasswordField.ClientID ) );
        }

        /// <summary>
        /// Null or empty input is returned as it is.
        /// </summary>
        private static string EncodeScriptString( string value )
        {
            if ( String.IsNullOrEmpty( value ) )
            {
                return value;
            }

            // The length is only an initial capacity; escaped characters make the output longer.
            StringBuilder builder = new StringBuilder( value.Length );
            foreach (char c in value)
            {
                if ( c < 0x20 || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029' )
                {
                    builder.AppendFormat( "\\u{0:x4}", (int)c );
                }
                else
                {
                    builder.Append( c );
                }
            }

            return builder.ToString();
        }

        private void UpdateDeliveryAddress( Customer customer )
        {
            // For a saved customer the editor gets the customer's main delivery address, or a
            // blank Address when there is none.
            if ( customer != null && !customer.IsNew )
            {
                Address deliveryAddress = AddressService.Instance.GetMainDeliveryAddress( customer.CustomerID );
                if ( deliveryAddress != null )
                {
                    DeliveryAddressEditor.Entity = deliveryAddress;
                }
                else
                {
                    DeliveryAddressEditor.Entity = new Address();
                }
            }
            else
                if ( customer == null || DeliveryAddressEditor.Entity == null )
                {
                    // Reached for a null or new customer: a null customer always resets the editor
                    // to a blank Address, while a new customer gets one only when the editor is
                    // empty, so an address already being entered is kept.
                    DeliveryAddressEditor.Entity = new Address();
                }
        }

        private void AddSubmitScript()
        {
            // Without a SubmitScript no key handlers are added. Otherwise the script is formatted
            // into an on-enter pattern and attached as an onkeydown handler to every TextBox under
            // this control.
            if ( !String.IsNullOrEmpty( SubmitScript ) )
            {
                foreach (Objects.Controls.TextBox setting in PageManager.GetControls<Objects.Controls.TextBox>( this ))
                {
                    InputsUtility.AddHandler( setting, "onkeydown", String.Format( js.OnEnterScriptPattern, SubmitScript ) );
                }
            }
        }

        private void InitializeSectionNames()
        {
            // Section titles come from CustomerConfig.
            PersonalDetailsBlock.Title = Config<CustomerConfig>.Current.PersonalDetailsBlock;
            DeliveryAddressBlock.Title = Config<CustomerConfig>.Current.DeliveryAddressBlock;
            BiilingAddressBlock.Title = Config<CustomerConfig>.Current.BillingAddressBlock;
        }
    }
}
