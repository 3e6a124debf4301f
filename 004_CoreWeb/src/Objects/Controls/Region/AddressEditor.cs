/*
 * Base control that edits one town value through three optional inputs for country, county and
 * town. Reading the value returns the town from the town input; writing a town sets the town input
 * and cascades the town's county and that county's country into the other two inputs, clearing
 * them when the link is missing. FillData, Clear, IsRequired and Visible fan out to the inputs or
 * to the control's own template. Subclasses assign the three fields with concrete input types and
 * call InitializeDisplayNamesFromConfig once those fields are set.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Config.Customers;
using norteNia.BLL.Address;

using norteNia.Controls.Inputs;
using norteNia.Controls.Inputs.Common;
using norteNia.Core.Config.Constants;
using AddressModel=norteNia.PostcodeAWIntegration;

namespace Core.Web.Objects.Controls.Region
{
    /// <summary>
    /// Address editor
    /// </summary>
    public class AddressEditor : norteNia.Controls.BaseControl , IRichInput, IAddressControl
    {

        public IControlTemplate Template
        {
            get { return template; }
        }


        /// <summary>
        /// The value is the town alone; county and country are derived from it when written and are
        /// never read back here.
        /// </summary>
        public virtual object PropertyValue
        {
            get
            {
                
                if (TownField != null)
                {
                    return TownField.Town;
                }
                return null;

            }
            set
            {
                // The "as" cast turns any value that is not an ITown into null, which empties the
                // town and clears both county and country.
                ITown town = value as ITown;

                // Set town
                if (TownField != null)
                {
                    TownField.Town = town;
                }

                // Set county
                if (CountyField != null)
                {
                    if (town != null)
                    {
                        CountyField.County = town.County;
                    }
                    else
                    {
                        CountyField.Clear();
                    }

                }

                // Set country
                if (CountryField != null)
                {
                    // Country follows only when the town and its county both exist; for example, a
                    // town with no county leaves the town set but clears the country.
                    if ((town != null) && (town.County != null))
                    {
                        CountryField.Country = town.County.Country;
                    }
                    else
                    {
                        CountryField.Clear();
                    }
                }

            }
        }


        /// <summary>
        /// Country field.
        /// </summary>
        protected ICountryInput CountryField;

        /// <summary>
        /// County field.
        /// </summary>
        protected ICountyInput CountyField;

        /// <summary>
        /// Town field.
        /// </summary>
        protected ITownInput TownField;

        /// <summary>
        /// Fills the input with address data.
        /// </summary>
        /// <param name="address"></param>
        public void FillData(norteNia.BLL.Address.IAddress address)
        {
            // Each input reads its own part from the same address, and any input left unassigned
            // is skipped.
            if (CountryField != null)
            {
                CountryField.FillData(address);
            }

            if (CountyField != null)
            {
                CountyField.FillData(address);
            }

            if (TownField != null)
            {
                TownField.FillData(address);
            }
        }


        /// <summary>
        /// Unlike FillData, this calls all three inputs without null checks, so every field must be
        /// assigned before Clear is used.
        /// </summary>
        public void Clear()
        {
            CountryField.Clear();
            CountyField.Clear();
            TownField.Clear();
        }


        /// <summary>
        /// The getter reads only this control's template; the setter also copies the flag to each
        /// input's template, so all three inputs must be assigned.
        /// </summary>
        public bool IsRequired
        {
            get { return Template.IsRequired; }
            set
            {
                Template.IsRequired = value;
                TownField.Template.IsRequired = value;
                CountyField.Template.IsRequired = value;
                CountryField.Template.IsRequired = value;
            }
        }

        /// <summary>
        /// Only the setter is overridden; hiding the control also sets its template's IsForSave to
        /// false, and showing it sets it back to true.
        /// </summary>
        public override bool Visible
        {
            set
            {
                base.Visible = value;
                this.Template.IsForSave = value;
            }
        }



        /// <summary>
        /// Initializes capitons from configuration.
        /// </summary>
        protected void InitializeDisplayNamesFromConfig()
        {
            // Captions come from the customer configuration's field strings under fixed keys; call
            // this only after the three fields are assigned.
            TownField.Template.DisplayName = CustomerConfig.Current.FieldStrings["CustomerProfile.Town"];
            CountyField.Template.DisplayName = CustomerConfig.Current.FieldStrings["CustomerProfile.Town.County"];
            CountryField.Template.DisplayName = CustomerConfig.Current.FieldStrings["CustomerProfile.Town.County.Country"];
        }


        /// <summary>
        /// Each instance creates its own template, which the Template property returns.
        /// </summary>
        private readonly IControlTemplate template = new CoreControlTemplate();
    }
}
