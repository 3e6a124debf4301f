/*
 * Address editor that takes town, county and country as free text and turns them into a town
 * object when the value is read. PropertyValue keeps the current town unless a box differs from
 * its stored names; in that case it builds an Address from the boxes, gets or creates a matching
 * town and stores it back. Visibility decides whether all three fields are required, and IsForSave
 * is passed on to each field template.
 */
using System;
using System.Web.UI.WebControls;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Region;
using norteNia.BLL.Address;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.PostcodeAWIntegration;
using Core.Web.Objects.Utility;
using norteNia.Validation.Validators;
using FieldView = Core.Web.Objects.Controls.FieldView;

namespace Core.Web.Controls.Customers
{
	public class AddressTextEditor : AddressEditor
	{
		#region Params

		private bool isForSave = true;

		#endregion

		#region Properties

		protected FieldView TownFieldView;
		protected FieldView CountyFieldView;
		protected FieldView CountryFieldView;

		public bool IsForSave
		{
			get { return this.isForSave; }
			set
			{
				this.isForSave = value;
				this.TownField.Template.IsForSave = value;
				this.CountyField.Template.IsForSave = value;
				this.CountryField.Template.IsForSave = value;
			}
		}

		public override bool Visible
		{
			set
			{
				base.Visible = value;
				this.TownField.Template.IsRequired = value;
				this.CountyField.Template.IsRequired = value;
				this.CountryField.Template.IsRequired = value;
				// Validator names are refreshed so that messages carry the current ControlName.
				UpdateValidators();
			}
		}

		public string ControlName { get; set; }

		public norteNia.Controls.Inputs.TextBox TownBox
		{
			get { return this.TownField as norteNia.Controls.Inputs.TextBox; }
		}

		public norteNia.Controls.Inputs.TextBox CountyBox
		{
			get { return this.CountyField as norteNia.Controls.Inputs.TextBox; }
		}

		public norteNia.Controls.Inputs.TextBox CountryBox
		{
			get { return this.CountryField as norteNia.Controls.Inputs.TextBox; }
		}

		public override object PropertyValue
		{
			get
			{
				ITown town = base.PropertyValue as ITown;
				// Example: a stored town named Leeds, with the town box now reading York, counts
				// as obsolete, so a new town is resolved from the boxes.
				if (town == null || IsAddressObsolete(town))
				{
					Address newAddress = new Address();
					if (this.TownBox != null)
						newAddress.Town = this.TownBox.Text;

					if (this.CountyBox != null)
						newAddress.County = this.CountyBox.Text;

					if (this.CountryBox != null)
						newAddress.Country = this.CountryBox.Text;
					
					town = AddressUtility.GetOrCreateTown(newAddress);
					// Storing the result means later reads compare the boxes against the resolved
					// town.
					base.PropertyValue = town;
				}
				return town;
			}
		}
		#endregion

		#region Methods

		public string GetRegionCSSClass(System.Web.UI.IValidator control)
		{
			if (control.IsValid)
				return Config<CssConstants>.Current.InputRegionClass;

			return Config<CssConstants>.Current.InputRegionClass + " " + Config<CssConstants>.Current.InputRegionInvalidClass; 
		}

		public bool IsAddressObsolete(ITown town)
		{
			// Missing names compare as empty strings, so an empty box matches a missing name.
			string oldTown = string.Empty;
			if (town != null && town.Name != null)
				oldTown = town.Name;

			string oldCounty = string.Empty;
			if (town != null && town.County != null)
				oldCounty = town.County.Name;

			string oldCountry = string.Empty;
			if (town != null && town.County != null && town.County.Country != null)
				oldCountry = town.County.Country.Name;

			// A missing box counts as unchanged; the comparison is ordinal and case-sensitive.
			bool isTownChanged = this.TownBox != null && !oldTown.Equals(this.TownBox.Text);
			bool isCountyChanged = this.CountyBox != null && !oldCounty.Equals(this.CountyBox.Text);
			bool isCountryChanged = this.CountryBox != null && !oldCountry.Equals(this.CountryBox.Text);

			return isTownChanged || isCountyChanged || isCountryChanged;

		}
		#endregion

		private void UpdateValidators()
		{
			foreach (var countryValidator in CountryBox.Template.Validators)
			{
				// Each name is the field display name with ControlName in parentheses.
				countryValidator.DisplayName = string.Format(string.Format("{0} ({1})", CountryBox.Template.DisplayName, ControlName));
			}
			foreach (var countyValidator in CountyBox.Template.Validators)
			{
				countyValidator.DisplayName = string.Format(string.Format("{0} ({1})", CountyBox.Template.DisplayName, ControlName));
			}
			foreach (var townValidator in TownBox.Template.Validators)
			{
				townValidator.DisplayName = string.Format(string.Format("{0} ({1})", TownBox.Template.DisplayName, ControlName));
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Display names are set before base.OnInit runs, whereas the list editor sets them
			// afterwards.
			InitializeDisplayNamesFromConfig();
			base.OnInit(e);
		}
	}
}
