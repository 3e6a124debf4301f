/*
 * Drop-down variant of the address editor, where the town, county and country inputs are
 * AddressDropDownList controls. OnInit makes the town required and sets both upper lists to post
 * back. It wires the selection handlers so that choosing a country or county rebinds the lists
 * below it with a filter condition. IsForSave and Visible keep the town template's save flag in
 * step with visibility, and GetRegionCSSClass picks the wrapper CSS class from a validator's
 * state.
 */
using System;
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Validators;

namespace Core.Web.Objects.Controls.Region
{
    using norteNia.Core.Validation;

    /// <summary>
    /// Address editor control.
    /// </summary>
    
    public class AddressListEditor : AddressEditor
    {
        /// <summary>
        /// Starts as true; setting it also copies the flag to the town input's template.
        /// </summary>
        public bool IsForSave
        {
            get { return isForSave; }
            set
            {
                isForSave = value;
                this.TownField.Template.IsForSave = value;
            }

        }


        /// <summary>
        /// Sets IsForSave before calling the base setter, which also updates this control's own
        /// template flag.
        /// </summary>
        public override bool Visible
        {
            set
            {
                this.IsForSave = value;
                base.Visible = value;
            }
        }

        /// <summary>
        /// These casts return null when a field is not an AddressDropDownList; OnInit uses
        /// CountryList and CountyList without checks, so those two fields must be drop-down lists.
        /// </summary>
        public AddressDropDownList TownList
        {
            get { return this.TownField as AddressDropDownList; }
        }

        public AddressDropDownList CountyList
        {
            get { return this.CountyField as AddressDropDownList; }
        }

        public AddressDropDownList CountryList
        {
            get { return this.CountryField as AddressDropDownList; }
        }


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (this.TownField != null)
            {
                this.TownField.Template.IsRequired = true;
                // The town is both flagged as required and given a RequiredValidator, so an empty
                // selection fails validation.
                this.TownField.Template.Validators.Add(new RequiredValidator());
            }


            // Attach handlers to country list.
            this.CountryList.SelectedIndexChanged += new EventHandler(this.CountryChanged);
            this.CountyList.Filled += new EventHandler(this.CountryChanged);
            // AutoPostBack posts the page back on each country change, so CountryChanged runs on
            // the server right away.
            this.CountryList.AutoPostBack = true;

            // Attach handlers to county list.
            this.CountyList.SelectedIndexChanged += new EventHandler(this.CountyChanged);
            // Running CountyChanged on both selection and Filled refilters the town list after the
            // county list is refilled, not only after the user picks a county.
            this.CountyList.Filled += new EventHandler(this.CountyChanged);
            this.CountyList.AutoPostBack = true;

            InitializeDisplayNamesFromConfig();
        }

     




        /// <summary>
        /// Country's list event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountryChanged(object sender, EventArgs e)
        {
            // Filter the lower lists.

            if (this.CountryList.SelectedValue != string.Empty)
            {
                // An empty country selection removes the condition, so the county list shows every
                // county.
                this.CountyList.Condition = Expression.Equal("Country.CountryID", this.CountryList.SelectedValue);
            }
            else
            {
                this.CountyList.Condition = null;
            }

            // Rebinds the county list with its new condition before the town condition is derived
            // from the county selection below.
            this.CountyList.ForceDataBind();


            // The town condition depends on which selections are set. With both a country and a
            // county, the two conditions are joined; with only one, that single condition is used;
            // with neither, there is no filter. For example, country 3 and county 12 give
            // County.CountyID = 12 AND County.Country.CountryID = 3.
            if (this.CountryList.SelectedValue != string.Empty)
            {
                if (this.CountyList.SelectedValue != string.Empty)
                {
                    this.TownList.Condition = Expression.Equal("County.CountyID", this.CountyList.SelectedValue);
                    this.TownList.Condition =
                        this.TownList.Condition.And(Expression.Equal("County.Country.CountryID", this.CountryList.SelectedValue));
                }
                else
                {
                    this.TownList.Condition = Expression.Equal("County.Country.CountryID", this.CountryList.SelectedValue);
                }
            }
            else if (this.CountyList.SelectedValue != string.Empty)
            {
                this.TownList.Condition = Expression.Equal("County.CountyID", this.CountyList.SelectedValue);
            }
            else
            {
                this.TownList.Condition = null;
            }

            this.TownList.ForceDataBind();
        }

        /// <summary>
        /// County's list event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountyChanged(object sender, EventArgs e)
        {
            // Filter the lower list.
            if (this.CountyList.SelectedValue != string.Empty)
            {
                // A county change filters towns by county only, and the country selection plays no
                // part in this condition.
                this.TownList.Condition = Expression.Equal("County.CountyID", this.CountyList.SelectedValue);
            }
            else
            {
                this.TownList.Condition = null;
            }

            this.TownList.ForceDataBind();
        }

        /// <summary>
        /// Returns the input region class, with the invalid class appended after a space when the
        /// validator reports IsValid false.
        /// </summary>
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
        /// Gets or sets flag determining whether the control is used for save.
        /// </summary>
        /// <value>The is for save.</value>
        private bool isForSave = true;
    }
}
