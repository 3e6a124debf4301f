/*
 * Lists towns with cascading country and county drop-down filters. Choosing a country limits the
 * county list to that country's counties and rebinds it. Clearing the country, or clearing all
 * filters, removes that limit, rebinds the list and empties the county selection at PreRender. On
 * the first request the county list has no condition.
 */
using System;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Regions;
using norteNia.Controls.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls.Inputs;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for TownListing.
	/// </summary>
	public class TownListing : Objects.Controls.CoreListingControl<Town>
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		protected Objects.Controls.FilterDropDownList CountryFilter;
		protected Objects.Controls.FilterDropDownList CountyFilter;
		#endregion

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Towns are matched on their county's country, because a town links to a country only
			// through County.Country.CountryID.
			CountryFilter.PropertyName	= "County.Country.CountryID";
			CountryFilter.Factory		= Factory<Country>.Current;
			CountryFilter.OrderField	= "Name";
			CountryFilter.DefaultItemText = Config<ControlConstants>.Current.DropDownAllItemTitle;

			CountyFilter.PropertyName	= "County.CountyID";
			CountyFilter.Factory		= Factory<County>.Current;
			CountyFilter.OrderField		= "Name";
			CountyFilter.DefaultItemText = Config<ControlConstants>.Current.DropDownAllItemTitle;

			// When the filters are cleared, the county list also drops its country condition;
			// otherwise it would keep offering only one country's counties.
			Filters.AddHandler(actions.Clear, CountyFilterConditionCleared);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			CountryFilter.SelectedIndexChanged += CountryFilterSelectedIndexChanged; //add handle here since the middle filter cannot access the filter that follows

			if (IsPostBack == false)
			{
				CountyFilter.Condition = null;
			}
		}

		private void CountryFilterSelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty value means no country is chosen, so the county list gets no condition.
			if (CountryFilter.SelectedValue != string.Empty)
			{
				CountyFilter.Condition = Expression.Equal("Country.CountryID", CountryFilter.SelectedValue);
			}
			else
			{
				CountyFilter.Condition = null;
				CountyFilter.PreRender += NullifySelectedItem;
			}

			// Rebinds now so the county options follow the new condition in this same postback.
			CountyFilter.ForceDataBind();
		}

		private void NullifySelectedItem(object sender, EventArgs e) //don`t know why, but it is not selecting the first element when the condition was changed with null
		{
			CountyFilter.SelectedValue = string.Empty;
		}
		private void CountyFilterConditionCleared(System.Collections.Generic.Dictionary<string, string> args)
		{
			CountyFilter.Condition = null;
			CountyFilter.ForceDataBind();
			CountyFilter.PreRender += NullifySelectedItem;
		}
	}
}
