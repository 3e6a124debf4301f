/*
 * Checkout form for a customer profile that covers personal details, contact details, an optional
 * advertisement source, a billing address and a separate delivery address editor. A site option
 * decides whether the billing address is shown as free-text fields or as linked lists, and a
 * postcode look-up fills the related billing controls. The delivery editor takes part in
 * validation and is saved only after the profile saves successfully. For a newly created profile,
 * the chosen advertisement source's count is then incremented. Pressing Enter in any
 * attribute-bearing input runs SubmitScript when one is set.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.DAL.Commands;
using norteNia.Controls.Inputs;
using js = Core.Web.Constants.JSConstants;
using Core.Web.Constants;
using norteNia.Controls.Utilities;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Controls.Common;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Region;
using Core.Web.Objects.Utility;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Validators;
using Core.DBO.Config.Customers;
using Core.DBO.Entity.Titles;
using Core.Web.Objects.Presentation;
using RegionsConfig = Core.DBO.Config.Regions.AddressConfig;
using TextBox = Core.Web.Objects.Controls.TextBox;
using DropDownList = Core.Web.Objects.Controls.DropDownList;
using FieldView = Core.Web.Objects.Controls.FieldView;

namespace Core.Web.Controls.Customers
{
	public class CheckoutDetailsEditor : CoreEditorControl<CustomerProfile>
	{
		#region Params

		protected PopupValidationSummary PopupSummary;
		protected CollapsableBlock PersonalDetailsBlock;

		#region PersonalDetails

		protected FieldView TitleFieldView;
		protected DropDownList TitleField;
		protected FieldView FirstNameFieldView;
		protected TextBox FirstNameField;
		protected FieldView LastNameFieldView;
		protected TextBox LastNameField;
		protected FieldView PhoneFieldView;
		protected TextBox PhoneField;
		protected FieldView MobileFieldView;
		protected TextBox MobileField;
		protected FieldView FaxFieldView;
		protected TextBox FaxField;

		#endregion

		#region ContactInformation

		protected FieldView EmailFieldView;
		protected TextBox EmailField;
		protected FieldView WebsiteFieldView;
		protected TextBox WebsiteField;

		#endregion
		#region AdvertisementSource

		protected FieldView AdvertisementSourceFieldView;
		protected DropDownList AdvertisementSourceField;

		#endregion

		protected CollapsableBlock BiilingAddressBlock;

		#region BiilingAddress

		protected FieldView PostcodeFieldView;
		protected PostcodeLookup PostcodeField;
		protected FieldView CompanyFieldView;
		protected TextBox CompanyField;
		protected FieldView AddressFieldView;
		protected AddressLineTextBox AddressField;
		protected FieldView Address2FieldView;
		protected AddressLineTextBox Address2Field;

		protected AddressTextEditor AddressFields;
		protected AddressListEditor AddressLists;

		#endregion

		#region DeliveryAddress

		protected CollapsableBlock DeliveryAddressBlock;
		protected DeliveryAddressEditor DeliveryAddressEditor;

		#endregion

		private const string entityKey = "entity";

		#endregion

		#region Properties

		protected static bool IsUseEmailAsLoginEnabled
		{
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.UseEmailAsLogin); }
		}

		protected static bool IsAddressAsText
		{
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.AddressAsText); }
		}

		protected static bool IsAdvertisementSourceEnabled
		{
			get
			{
				// The module counts as enabled only when it exists and its flag holds true; a
				// missing module or an unset flag means disabled.
				var module = ModulesCollection.Instance[(int) DBO.Static.Modules.AdvertisementSourceManagement];
				if (module != null && module.Enabled.HasValue)
					return module.Enabled.Value;

				return false;
			}
		}

		#region Overrides

		public override CustomerProfile Entity
		{
			get
			{
				CustomerProfile entity = base.Entity;
				// Falls back to the entity stored by the setter under entityKey when the base
				// holds none.
				if (entity == null && StateContainsItem<CustomerProfile>(entityKey))
					entity = LoadItem<CustomerProfile>(entityKey);

				return entity;
			}
			set
			{
				base.Entity = value;
				SaveItem<CustomerProfile>(entityKey, value);
				// Assigning a profile also resets the delivery editor to a new, empty Address.
				this.DeliveryAddressEditor.Entity = new Address();
			}
		}

		public override bool IsValid
		{
			// The form is valid only when both the profile fields and the delivery editor are
			// valid.
			get { return base.IsValid && this.DeliveryAddressEditor.IsValid; }
		}


		public override void Validate()
		{
			base.Validate();
			this.DeliveryAddressEditor.Validate();
		}
		#endregion

		public virtual string SubmitScript { get; set; }

		public virtual string Email
		{
			get { return this.EmailField.Text; }
			set { this.EmailField.Text = value; }
		}

		public virtual Address DeliveryAddress
		{
			get { return this.DeliveryAddressEditor.Entity; }
			set { this.DeliveryAddressEditor.Entity = value; }
		}
		#endregion

		#region Overrides

		protected override void OnInit(EventArgs e)
		{
			// Set Billing Address Controlname on init before base to make sure that error messages are correct
			AddressFields.ControlName = Config<RegionsConfig>.Current.BillingAddress;
			AddressLists.ControlName = Config<RegionsConfig>.Current.BillingAddress;
			base.OnInit(e);

			// Exactly one of the two billing address editors is shown and saved, chosen by the
			// AddressAsText site option.
			this.AddressLists.Visible = !IsAddressAsText;
			this.AddressLists.IsForSave = !IsAddressAsText;
			this.AddressFields.Visible = IsAddressAsText;
			this.AddressFields.Template.IsForSave = IsAddressAsText;
			InitializePostcode();

			this.TitleField.Factory = Factory<Title>.Current;
			this.TitleField.OrderField = "TitleID";

			this.AdvertisementSourceField.Factory = Factory<AdvertisementSource>.Current;
			this.AdvertisementSourceField.TextField = "Title";
			this.AdvertisementSourceField.OrderField = "Title";
			// Deleted sources are left out of the list.
			this.AdvertisementSourceField.Condition = Expression.Equal("IsDeleted", false);

			EmailField.Template.IsRequired = true;
			EmailField.Template.Validators.Add(new norteNia.Validation.Validators.RegularExpressionValidator(norteNia.Core.Validation.Regex.RegexTemplates.Email));
			// The saving handler records IsNew into isEntityNew before the save, and the saved
			// handler reads it to decide whether to count the source.
			EntitySaving += CheckoutDetailsEditorEntitySaving;
			EntitySaved += CustomerDetailsFormEntitySaved;

			InitializeSectionNames();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// The Enter handler is added at pre-render, so it reaches the inputs present at that
			// point.
			this.AddSubmitScript();
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Starts as true and is overwritten by the saving handler on each save.
		/// </summary>
		bool isEntityNew = true;
		void CheckoutDetailsEditorEntitySaving(object sender, norteNia.Core.EventArguments.EventArgs<CustomerProfile> e)
		{
			isEntityNew = e.Item.IsNew;
		}

		void CustomerDetailsFormEntitySaved(object sender, EntityActionEventArgs<CustomerProfile> e)
		{
			if (e.ActionResult.IsSuccess)
			{
				// The delivery address is saved only after a successful profile save.
				this.DeliveryAddressEditor.Save();

				if (isEntityNew && IsAdvertisementSourceEnabled)
				{
					var selectedSource = AdvertisementSourceField.PropertyValue as AdvertisementSource;
					if (selectedSource != null)
					{
						// Counts one sign-up per source, only for new profiles, only while the
						// module is enabled and only when a source was chosen.
						selectedSource.Count++;
						selectedSource.Save();	
					}
				}
			}
		}
		#endregion

		#region Methods

		public void ClearForm()
		{
			// Clears every rich input found under this control.
			foreach (var input in PageManager.GetControls<IRichInput>(this))
			{
				input.Clear();
			}
		}

		private void AddSubmitScript()
		{
			if (!string.IsNullOrEmpty(this.SubmitScript))
			{
				foreach (var textBox in PageManager.GetControls<norteNia.Controls.IAttributeCollection>(this))
				{
					// Each input gets an onkeydown handler built from the Enter-key pattern
					// wrapping SubmitScript; nothing is added when SubmitScript is empty.
					InputsUtility.AddHandler(textBox, "onkeydown",
						string.Format(js.OnEnterScriptPattern, this.SubmitScript));
				}
			}
		}
		#endregion

		/// <summary>
		/// The postcode look-up fills the billing address lines and town.
		/// </summary>
		private void InitializePostcode()
		{
			this.PostcodeField.UseAddressService = SiteOptionsCollection.Instance.IsAddressServiceEnabled;
			this.PostcodeField.Renderer = new Objects.Controls.Renderers.PostcodeLookupFrontRenderer();
			// Both address editors and both address lines are registered as related controls of
			// the look-up, so that it can fill them.
			this.PostcodeField.RelatedControls.Add(this.AddressLists);
			this.PostcodeField.RelatedControls.Add(this.AddressFields);
			this.PostcodeField.RelatedControls.Add(this.AddressField);
			this.PostcodeField.RelatedControls.Add(this.Address2Field);
			// The field view uses the look-up's postcode box as the input it displays.
			this.PostcodeFieldView.InputToDisplay = this.PostcodeField.PostcodeBox;
		}

		private void InitializeSectionNames()
		{
			// Block titles and two field display names are taken from configuration.
			this.PersonalDetailsBlock.Title = Config<CustomerConfig>.Current.PersonalDetailsBlock;
			this.DeliveryAddressBlock.Title = Config<CustomerConfig>.Current.DeliveryAddressBlock;
			this.BiilingAddressBlock.Title = Config<CustomerConfig>.Current.BillingAddressBlock;

			this.EmailField.Template.DisplayName = Config<CustomerProfileConfig>.Current.Email;
			this.AdvertisementSourceField.Template.DisplayName = Config<CustomerProfileConfig>.Current.AdvertisementSource;
		}
	}
}
