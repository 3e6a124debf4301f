/*
 * Lists counties with a search box and a country drop-down filter, which is configured during
 * initialization.
 */
using System;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Regions;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Listing
{
    public class CountyListing : CoreListingControl<County>
    {
        protected FilterTextBox SearchBox;
        protected FilterDropDownList CountryDropDownList;

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // The drop-down filters on the nested Country.CountryID property. It loads countries
            // from their factory, ordered and labelled by Name, and uses the configured all-items
            // title as its default entry.
            CountryDropDownList.PropertyName = "Country.CountryID";
            CountryDropDownList.Factory = Factory<Country>.Current;
            CountryDropDownList.OrderField = "Name";
            CountryDropDownList.TextField = "Name";
            CountryDropDownList.DefaultItemText = Config<norteNia.Controls.Constants.ControlConstants>.Current.DropDownAllItemTitle;
        }
    }
}
