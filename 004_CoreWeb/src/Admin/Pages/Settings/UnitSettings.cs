/*
 * Unit settings page with four tabs (weight, dimension, volume and currencies), each holding a
 * UnitListing between a top and a bottom toolbar. OnInit wires new and delete buttons to each
 * listing's toolbars, registers the error handler start-up script and titles the tabs. OnPreRender
 * then shows each bottom toolbar only when its listing is long enough. Each call to
 * AddActionButtons or CheckBottomToolbarVisibility handles one toolbar pair and its listing, with
 * no state shared between the four groups.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Units;
using Core.DBO.Static;
using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Settings.Listing;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.Settings
{
	public class UnitSettings : BaseAdminPage, IBreadCrumbsSource
	{
		/// <summary>
		/// Each unit kind has a tab, a top toolbar, its listing and a bottom toolbar, declared in
		/// that order.
		/// </summary>
		protected UpdatePanel EditorUpdatePanel;
		protected TabContainer SettingsTabMenu;
		protected TabItem WeightUnitsTab;
		protected HorizontalToolbar WeightTopToolbar;
		protected UnitListing WeightUnits;
		protected HorizontalToolbar WeightBottomToolbar;
		protected TabItem DimensionUnitsTab;
		protected HorizontalToolbar DimensionTopToolbar;
		protected UnitListing DimensionUnits;
		protected HorizontalToolbar DimensionBottomToolbar;
		protected TabItem VolumenUnitsTab;
		protected HorizontalToolbar VolumeTopToolbar;
		protected UnitListing VolumeUnits;
		protected HorizontalToolbar VolumeBottomToolbar;
		protected TabItem CurrenciesUnitsTab;
		protected HorizontalToolbar CurrenciesTopToolbar;
		protected UnitListing Currencies;
		protected HorizontalToolbar CurrenciesBottomToolbar;

		public override int ModuleID
		{
			get { return (int)Modules.UnitSettingManagement; }
		}

		/// <summary>
		/// Title passed to each NewListingRowAction. It is empty here and virtual, so a derived
		/// page can supply one.
		/// </summary>
		protected virtual string EntityTitle
		{
			get { return string.Empty; }
		}

		public List<BreadCrumbsItem> Path
		{
			get { return BreadCrumbsBuilder.BuildBreadCrumbs(Modules.UnitSettingManagement); }
		}

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			AddActionButtons(WeightTopToolbar, WeightBottomToolbar, WeightUnits);
			AddActionButtons(DimensionTopToolbar, DimensionBottomToolbar, DimensionUnits);
			AddActionButtons(VolumeTopToolbar, VolumeBottomToolbar, VolumeUnits);
			AddActionButtons(CurrenciesTopToolbar, CurrenciesBottomToolbar, Currencies);

            // The pattern is formatted with an empty string, then passed with ErrorHandlerScript
            // to RegisterStartUpScript.
            string errorHandler = string.Format(Config<JSConstants>.Current.ErrorHandlerPattern, string.Empty);
            RegisterStartUpScript(Config<JSConstants>.Current.ErrorHandlerScript, errorHandler);

			WeightUnitsTab.Title = Config<SettingsConfig>.Current.WeightUnitsTabTitle;
			DimensionUnitsTab.Title = Config<SettingsConfig>.Current.DimensionUnitsTabTitle;
			VolumenUnitsTab.Title = Config<SettingsConfig>.Current.VolumeUnitsTabTitle;
			CurrenciesUnitsTab.Title = Config<SettingsConfig>.Current.CurrenciesUnitsTabTitle;
		}

		/// <summary>
		/// Visibility is decided in PreRender, after postback event handlers have run, so item
		/// counts changed by adding or deleting rows are counted.
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            CheckBottomToolbarVisibility(WeightBottomToolbar, WeightUnits);
			CheckBottomToolbarVisibility(DimensionBottomToolbar, DimensionUnits);
			CheckBottomToolbarVisibility(VolumeBottomToolbar, VolumeUnits);
			CheckBottomToolbarVisibility(CurrenciesBottomToolbar, Currencies);
		}

		/// <summary>
		/// Both button instances are shared between the top and bottom toolbar, and a null toolbar
		/// is skipped.
		/// </summary>
		protected void AddActionButtons(HorizontalToolbar topToolBar, HorizontalToolbar bottomToolBar, ListingControl<Unit> listing)
		{
			ActionButton newItemActionButton = new ActionButton(new NewListingRowAction<Unit>(listing, EntityTitle));
			ActionButton deleteActionButton = new ActionButton(new DeleteSelectedItemsAction<Unit>(listing));

			if (topToolBar != null)
			{
				topToolBar.AddButton(newItemActionButton);
				topToolBar.AddButton(deleteActionButton);
			}

			if (bottomToolBar != null)
			{
				bottomToolBar.AddButton(newItemActionButton);
				bottomToolBar.AddButton(deleteActionButton);
			}
		}

        protected void CheckBottomToolbarVisibility(HorizontalToolbar bottomToolBar, ListingControl<Unit> listing)
        {
            if (bottomToolBar != null)
            {
                // The toolbar is shown only when the count is strictly above
                // DisplayBottomToolbarItemsCount. With a setting of 10, ten items hide the bottom
                // toolbar and eleven show it; a null toolbar is left alone.
                bottomToolBar.Visible = (listing.CurrentItems.Count > Config<Constants.Constants>.Current.DisplayBottomToolbarItemsCount);
            }
        }
    }
}
