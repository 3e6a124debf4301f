using System;
using System.Web.UI;
using Core.DBO.Entity.Currencies;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Currencies;
using Core.Web.Objects.Controls;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Binding.Currencies
  {
  /// <summary>
  /// This is the binding editor control between currencies and their rates
  /// </summary>
  public class CurrencyRatesEditor : BaseControl
    {
    /// <summary>
    /// Overrides the base method.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void OnInit(EventArgs e)
      {
      base.OnInit(e);

      // Buttons are added first; they refer to the CurrencyLookup control, which must already
      // exist.
      this.AddActionButtons();
      this.CurrencyLookup.SelectedItemChanged += this.ChildCurrencySelected;
      }

    /// <summary>
    /// Gets or sets whether the parent's currency should be used as a source (or target) for rates binding.
    /// </summary>
    public bool ParentCurrencyIsSource
      {
      get
        {
        return this.parentCurrencyIsSource;
        }

      set
        {
        // The listing and the lookup must agree on direction. If the lookup is not a
        // CurrencyRateLookupListing, the setter throws before the backing field is updated, but
        // the listing has already been changed.
        this.CurrencyRates.ParentCurrencyIsSource = value;
        var itemSelector = this.CurrencyLookup.InnerControl as CurrencyRateLookupListing;
        if (itemSelector == null)
          {
          throw new InvalidOperationException();
          }

        itemSelector.ParentCurrencyIsSource = value;
        this.parentCurrencyIsSource = value;
        }
      }
#region Controls

    /// <summary>
    /// Backing store for the currency rates listing.
    /// </summary>
    protected CurrencyRateListing CurrencyRates;

    /// <summary>
    /// Backing store for the currency lookup control.
    /// </summary>
    protected SimpleLookup CurrencyLookup;

    /// <summary>
    /// Backing store for the buttons panel.
    /// </summary>
    protected HorizontalButtonsPanel Buttons;

		#endregion

		#region Constructors & Destructors

		#endregion
    #region Public members

		#endregion

    #region Protected members

    /// <summary>
    /// Used when a new child's currency is selected.
    /// </summary>
    /// <param name="sender">The object that triggered the event.</param>
    /// <param name="e">Arguments for the event.</param>
    protected void ChildCurrencySelected(object sender, EventArgs e)
      {
      Currency currency = this.CurrencyLookup.SelectedValue as Currency;
      if (currency != null)
        {
        // Choosing a currency adds a row to the listing. No rate is stored until the save button
        // runs.
        this.CurrencyRates.AddRow(currency);
        }
      }

    /// <summary>
    /// Adds default action buttons.
    /// </summary>
    protected void AddActionButtons()
      {
      if (this.Buttons == null)
        {
        return;
        }

      ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<CurrencyRate>(this.CurrencyRates));
      this.Buttons.AddButton(deleteButton);

      // The New button is client-side only; it toggles the lookup without a postback.
      IActionDescription newDescription = new ActionDescription();
      newDescription.Title = Config<Constants.UI.ActionsUI>.Current.NewActionTitle;
      newDescription.EnabledTooltip = Config<Constants.UI.ActionsUI>.Current.NewRelatedAttributeDescription;

      ClientSideAction newAction = new ClientSideAction { ActionDescription = newDescription };
      ActionButton newAttributeValueButton = new ActionButton(newAction);
      newAttributeValueButton.OnClick = this.CurrencyLookup.ShowHideReference;
      newAttributeValueButton.IsServerSide = false;
      this.Buttons.AddButton(newAttributeValueButton);

      // The rates are saved in one action for all rows in the listing.
      UpdateCurrencyRatesAction updateRatesAction = new UpdateCurrencyRatesAction(this.CurrencyRates);
      ActionButton saveButton = new ActionButton(updateRatesAction);
      this.Buttons.AddButton(saveButton);
      }

		#endregion
    #region Private members

    /// <summary>
    /// Backing store for the ParentCurrencyIsSource property.
    /// </summary>
    private bool parentCurrencyIsSource;

    #endregion
    }
  }
