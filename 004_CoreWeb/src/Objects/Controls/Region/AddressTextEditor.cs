/*
 * Free-text variant of the address editor, where the town, county and country inputs are TextBox
 * controls. Reading the value resolves the typed text into a town. The stored town is reused
 * unless none is stored or the box text differs from its names; otherwise
 * AddressUtility.GetOrCreateTown builds one from the text, and the result is written back through
 * the base setter. OnInit makes the county and country required, and IsForSave pushes the save
 * flag to all three boxes.
 */
using norteNia.PostcodeAWIntegration;
using norteNia.BLL.Address;
using norteNia.Core.Config.Constants;
using norteNia.Core.Validation;
using norteNia.Validation.Validators;

namespace Core.Web.Objects.Controls.Region
{
    using Core.Web.Objects.Utility;
    using Core.Web.Constants;

    public class AddressTextEditor : AddressEditor
    {
        public override bool Visible
        {
            set
            {
                // Sets IsForSave first, which writes to all three box templates without null
                // checks.
                this.IsForSave = value;
                base.Visible = value;
            }
        }

        public bool IsForSave
        {
            get { return isForSave; }
            set { 
                    isForSave = value;
                    this.TownBox.Template.IsForSave = value;
                    this.CountyBox.Template.IsForSave = value;
                    this.CountryBox.Template.IsForSave = value;
            }

        }

        /// <summary>
        /// Returns null when the field is not a TextBox; PropertyValue and OnInit check for null,
        /// but IsForSave and Clear do not.
        /// </summary>
        public TextBox TownBox {
            get
            {
                return this.TownField as TextBox;
            }
        }

        public TextBox CountyBox
        {
            get {
                return this.CountyField as TextBox;
            }
        }

        public TextBox CountryBox
        {
            get {
                return this.CountryField as TextBox;
            }
        }

        /// <summary>
        /// Only the getter is overridden; writes still go through the inherited setter.
        /// </summary>
        public override object PropertyValue
        {
            get
            {
                ITown res = base.PropertyValue as ITown;
                // For example, if the stored town is named "Leeds" but the town box now holds
                // "York", the stored town is treated as obsolete and a town is resolved again from
                // the box text.
                if (res == null || IsAddressObsolete(res))
                {
                    Address address = new Address();

                    if (TownBox != null)
                    {
                        address.Town = TownBox.Text;
                    }

                    if (CountyBox != null)
                    {
                        address.County = CountyBox.Text;
                    }
                    if (CountryBox != null)
                    {
                        address.Country = CountryBox.Text;
                    }

                    // Storing the result through the base setter refreshes the three inputs and
                    // lets later reads reuse this town while the text still matches.
                    res = AddressUtility.GetOrCreateTown(address);
                    base.PropertyValue = res;
                }
                return res;
            }
        }


        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            if (this.CountyBox != null)
            {
                this.CountyBox.Template.IsRequired = true;
                this.CountyBox.Template.Validators.Add(new RequiredValidator());
            }

            if (this.CountryBox != null)
            {
                this.CountryBox.Template.IsRequired = true;
                this.CountryBox.Template.Validators.Add(new RequiredValidator());
            }
        }


        public string GetRegionCSSClass(System.Web.UI.IValidator control)
        {
            if (control.IsValid)
            {
                return CssConstants.Current.InputRegionClass;
            }
            else
            {
                return CssConstants.Current.InputRegionClass + " "
                        + CssConstants.Current.InputRegionInvalidClass;
            }
        }



        /// <summary>
        /// A part counts as changed only when its box exists, the stored name is non-empty, and the
        /// box text differs under case-sensitive string.Equals. A missing town, county or country
        /// therefore never counts as a change, and a county stored as "Kent" with "kent" typed does
        /// count as one.
        /// </summary>
        public bool IsAddressObsolete(ITown town)
        {
            string custTown = string.Empty, custCounty = string.Empty, custCountry = string.Empty;
            if (town != null) 
            {
                custTown = town.Name;
            }
            if ((town != null) && (town.County != null))
            {
                custCounty = town.County.Name;
            }
            if ((town != null)
                && (town.County != null)
                && (town.County.Country != null))
            {
                custCountry = town.County.Country.Name;
            }

            bool townChanged = TownBox != null 
                        && !string.IsNullOrEmpty(custTown)
                        && !custTown.Equals(TownBox.Text);
            bool countyChanged = CountyBox != null
                        && !string.IsNullOrEmpty(custCounty)
                        && !custCounty.Equals(CountyBox.Text);
            bool countryChanged = CountryBox != null
                        && !string.IsNullOrEmpty(custCountry)
                        && !custCountry.Equals(CountryBox.Text);
            
            return townChanged || countyChanged || countryChanged;
        }


        /// <summary>
        /// "new" hides AddressEditor.Clear, so a call through an AddressEditor reference runs the
        /// base method instead of this one.
        /// </summary>
        public new void Clear()
        {
            CountyBox.Text = string.Empty;
            CountryBox.Text = string.Empty;

        }


        /// <summary>
        /// Flag determining whether the control is used for save.
        /// </summary>
        private bool isForSave = true;
    }
}
