/*
 * Admin listing of exchange rates tied to the currency currently held in the shared entity
 * storage. The grid's direction flag decides whether that currency is matched as the source or the
 * destination of each rate. Before each data fetch the listing filters rates on the matching
 * currency ID, and new rows are created with the parent on that same side. Selected rates can be
 * pushed to the shared rate manager, with the outcome reported as the action result.
 */
namespace Core.Web.Admin.Controls.Listing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;

    using norteNia.Controls;
    using norteNia.Controls.Collections;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;
    using norteNia.Validation.Validators;

    using Core.DBO.Entity.Currencies;
    using Core.DBO.Static;

    using Core.Web.Admin.Controls.Grids;
    using Core.Web.Constants;
    using Core.Web.Objects.Controls;
    using Core.Web.Admin.PageElements;

    using norteNia.DAL.MetaData;
    using norteNia.Core.Config.Constants;

    public class CurrencyRateListing : CoreListingControl<CurrencyRate>, IStatelessControl
    {
        protected FilterTextBox SearchBox;

        /// <summary>
        /// Gets the ID of the parent currency
        /// </summary>
        protected int? ParentCurrencyID
        {
            get
            {
                int? currencyID = null;
                Currency parent = ParentCurrency;

                if (parent != null)
                {
                    currencyID = parent.CurrencyID;
                }

                return currencyID;
            }
        }

        /// <summary>
        /// Gets the Currency being edited
        /// </summary>
        protected Currency ParentCurrency
        {
            get
            {
                Currency parent = null;

                // Yields null when storage holds no currency bean, which in turn makes
                // ParentCurrencyID null.
                if (Global.EntityStorage.GetBean<Currency>() != null)
                {
                    parent = Global.EntityStorage.GetBean<Currency>().CurrentItem;
                }

                return parent;
            }
        }

        /// <summary>
        /// Gets or sets a indicating whether the parent currency is the source currency or the destination
        /// </summary>
        public bool ParentCurrencyIsSource
        {
            get
            {
                // The direction flag lives on the grid, so this listing needs a
                // CurrencyRateGridView; any other grid type makes both get and set throw.
                CurrencyRateGridView gridView = Grid as CurrencyRateGridView;
                if(gridView == null)
                {
                    throw new InvalidOperationException("Please specify a proper grid view.");
                }
                
                return gridView.ParentCurrencyIsSource;
            }
            set
            {
                CurrencyRateGridView gridView = Grid as CurrencyRateGridView;

                if (gridView == null)
                {
                    throw new InvalidOperationException("Please specify a proper grid view.");
                }
                
                gridView.ParentCurrencyIsSource = value;
            }
        }


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Subscribing here means the filter is rebuilt from the current parent and direction
            // each time the grid fetches data.
            Grid.DataRetriving += Grid_DataRetriving;
        }


        /// <summary>
        /// Forces the grid to retrieved the data from DB
        /// </summary>
        public void ForceDataBind()
        {
            RetrieveData();
        }

        public void UpdateSelectedCurrencies()
        {
            List<CurrencyRate> selectedItems = new List<CurrencyRate>(Grid.SelectedItems.Values);

            // Every selected rate goes to the manager in one call, and its result replaces the
            // listing's action result.
            norteNia.Core.Commands.CommandResultInfo result = Global.CurrencyRatesManager.UpdateRates(selectedItems);
            ActionResult = GetActionResult(result);
        }

        private static norteNia.Core.ActionResultDescriptor GetActionResult(norteNia.Core.Commands.CommandResultInfo resultInfo)
        {
            string description = resultInfo.Description;
            norteNia.Core.ActionResults state = resultInfo.IsSuccess ? norteNia.Core.ActionResults.Success : norteNia.Core.ActionResults.Error;
            norteNia.Core.ActionResultDescriptor result = new norteNia.Core.ActionResultDescriptor(state, description);

            return result;
        }


        private void Grid_DataRetriving(object sender, EventArgs e)
        {
            string parentColumn = GetParentCurrencyPropertyName(ParentCurrencyIsSource);

            // For example, with the parent as source and parent ID 3, only rates whose
            // SourceCurrency.CurrencyID equals 3 are fetched.
            DefaultCondition = Expression.Equal(parentColumn, ParentCurrencyID);
        }


        /// <summary>
        /// Adds a new blank rate row
        /// </summary>
        public void AddRow(Currency childCurrency)
        {
            // The parent currency goes on the side chosen by the grid's direction flag, and the
            // given child currency goes on the other side.
            Grid.AddRow(GetNewCurrencyRate(ParentCurrencyIsSource, childCurrency));
        }

        private string GetParentCurrencyPropertyName(bool parentIsSourceCurrency)
        {
            return parentIsSourceCurrency ? "SourceCurrency.CurrencyID" : "DestinationCurrency.CurrencyID";
        }

        private CurrencyRate GetNewCurrencyRate(bool parentIsSourceCurrency, Currency childCurrency)
        {
            // New rates start as automatic updates with an exchange rate of 1 and the current time
            // as their last update.
            CurrencyRate rate = new CurrencyRate()
                                {
                                    LastUpdateTime = norteNia.Core.Utilities.DateTimeUtility.Now,
                                    RateUpdateType = RateUpdateTypesCollection.Instance.Automatic,
                                    ExchangeRate = 1
                                };

            // With the parent as source, a rate reads from parent to child; otherwise it reads
            // from child to parent.
            if (parentIsSourceCurrency)
            {
                rate.SourceCurrency = ParentCurrency;
                rate.DestinationCurrency = childCurrency;
            }
            else
            {
                rate.DestinationCurrency = ParentCurrency;
                rate.SourceCurrency = childCurrency;
            }

            return rate;
        }
    }
}
