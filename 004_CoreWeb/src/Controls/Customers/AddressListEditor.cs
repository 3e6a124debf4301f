/*
 * Address editor that picks country, county and town from three linked drop-down lists, each bound
 * to its own entity factory. Changing the country or county posts back, sets query conditions that
 * narrow the lists below it and rebinds them. A postcode look-up that fills the town re-runs the
 * same cascade. The town is required while the editor is visible, and validator display names
 * carry ControlName so messages say which address they belong to.
 */
using System;
using System.Web.UI.WebControls;
using Core.DBO;
using Core.DBO.Entity.Regions;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Region;
using norteNia.BLL.Address;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Validation.Validators;
using FieldView = Core.Web.Objects.Controls.FieldView;

namespace Core.Web.Controls.Customers
{
	public class AddressListEditor : AddressEditor
	{
		#region Params

		private bool isForSave = true;

		#endregion

		#region Properties

		protected FieldView TownFieldView;
		protected FieldView CountyFieldView;
		protected FieldView CountryFieldView;

		public string ControlName { get; set; }

		public norteNia.Controls.Inputs.DropDownList TownList
		{
			get { return this.TownField as norteNia.Controls.Inputs.DropDownList;}
		}

		public norteNia.Controls.Inputs.DropDownList CountyList
		{
			get {return this.CountyField as norteNia.Controls.Inputs.DropDownList; }
		}

		public norteNia.Controls.Inputs.DropDownList CountryList
		{
			get { return this.CountryField as norteNia.Controls.Inputs.DropDownList; }
		}

		public override bool Visible
		{
			set
			{
				// Showing the editor makes the town required and hiding it drops the requirement,
				// so a hidden address does not block validation.
				this.TownField.Template.IsRequired = value;
				base.Visible = value;
				UpdateValidators();
			}
		}

		public bool IsForSave
		{
			get { return this.isForSave; }
			set
			{
				this.isForSave = value;
				// Only the town template follows IsForSave; the country and county templates are
				// left as they are.
				this.TownField.Template.IsForSave = value;
			}
		}

		#endregion

		#region Event Handlers

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Wires the cascade handlers and auto postback before each list is given its factory.
			InitializeRegionFields();
			CountryList.Factory = Factory<Country>.Current;
			CountyList.Factory = Factory<County>.Current;
			TownList.Factory = Factory<Town>.Current;
			if (TownList != null)
			{
				TownList.Template.IsRequired = true;
				TownList.Template.Validators.Add(new RequiredValidator());
			}
			
			InitializeDisplayNamesFromConfig();
		}

		private void UpdateValidators()
		{
			foreach (var validator in CountryList.Template.Validators)
			{
				// Each name is the template display name with ControlName in parentheses, e.g.
				// "Town" and "Billing" give "Town (Billing)".
				validator.DisplayName = string.Format(string.Format("{0} ({1})", CountryList.Template.DisplayName, ControlName));
			}
			foreach (var validator in CountyList.Template.Validators)
			{
				validator.DisplayName = string.Format(string.Format("{0} ({1})", CountyList.Template.DisplayName, ControlName));
			}
			foreach (var validator in TownList.Template.Validators)
			{
				validator.DisplayName = string.Format(string.Format("{0} ({1})", TownList.Template.DisplayName, ControlName));
			}
		}

		protected void Country_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (CountryList.SelectedValue != string.Empty)
				CountyList.Condition = Expression.Equal("Country.CountryID", CountryList.SelectedValue);
			else
				CountyList.Condition = null;

			// The county list is rebound before its SelectedValue is read below, so the town
			// filter uses the county selection after rebinding.
			CountyList.ForceDataBind();

			// Update Town combobox
			if (CountryList.SelectedValue != string.Empty)
			{
				if (CountyList.SelectedValue != string.Empty)
				{
					TownList.Condition = Expression.Equal("County.CountyID", CountyList.SelectedValue);
					TownList.Condition = TownList.Condition.And(Expression.Equal("County.Country.CountryID", CountryList.SelectedValue));
				}
				else
				{
					TownList.Condition = Expression.Equal("County.Country.CountryID", CountryList.SelectedValue);
				}
			}
			else
			{
				if (CountyList.SelectedValue != string.Empty)
				{
					TownList.Condition = Expression.Equal("County.CountyID", CountyList.SelectedValue);
				}
				else
				{
					TownList.Condition = null;
				}
			}
			TownList.ForceDataBind();
		}

		protected void County_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (CountyList.SelectedValue != string.Empty)
				TownList.Condition = Expression.Equal("County.CountyID", CountyList.SelectedValue);
			else
				TownList.Condition = null;

			TownList.ForceDataBind();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns the region class, and adds the invalid class when the given validator has
		/// failed.
		/// </summary>
		public string GetRegionCSSClass(System.Web.UI.IValidator control)
		{
			if (control.IsValid)
				return Config<CssConstants>.Current.InputRegionClass;

			return Config<CssConstants>.Current.InputRegionClass + " " + Config<CssConstants>.Current.InputRegionInvalidClass;
		}
		#endregion

		private void InitializeRegionFields()
		{
			this.CountryList.SelectedIndexChanged += Country_SelectedIndexChanged;
			this.CountryList.AutoPostBack = true;
			this.CountyList.SelectedIndexChanged += County_SelectedIndexChanged;
			this.CountyList.AutoPostBack = true;
			// The postcode look-up fills country, county and town, the town last.
			((AddressDropDownList)this.TownField).Filled += Address_Filled;
		}

		/// <summary>
		/// Lists the filled country's counties and the county's towns, with the filled values
		/// selected.
		/// </summary>
		private void Address_Filled(object sender, EventArgs e)
		{
			// The country list is rebound first so the filled country is selected, then the
			// country handler rebinds counties and towns beneath it.
			CountryList.ForceDataBind();
			Country_SelectedIndexChanged(sender, e);
		}
	}
}
