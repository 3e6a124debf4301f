/*
 * Popup lookup that lists currencies still free to be paired with the currency being edited.
 * Before each fetch it excludes the edited currency itself and every currency already linked to it
 * by a rate on the side named by ParentCurrencyIsSource. A session flag set elsewhere signals that
 * rates changed, and when that flag is present the lookup refetches its data at pre-render.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Currencies;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Listing
{
    public class CurrencyRateLookupListing : CoreLookupListingControl<Currency>, IStatelessControl
    {
        protected FilterTextBox SearchBox;
        
        /// <summary>
        /// Gets the id of the parent currency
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
        /// Gets the currency being edited
        /// </summary>
        protected Currency ParentCurrency
        {
            get
            {
                Currency parent = null;

                if (Global.EntityStorage.GetBean<Currency>() != null)
                {
                    parent = Global.EntityStorage.GetBean<Currency>().CurrentItem;
                }

                return parent;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the parent currency is the source currency or the destination currency
        /// </summary>
        public bool ParentCurrencyIsSource
        {
            get;
            set;
        }

        /// <summary>
        /// Refetches the grid data on demand without waiting for the session flag.
        /// </summary>
        public void ForceDataBind()
        {
            RetrieveData();
        }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            Grid.DataRetriving += new EventHandler(Grid_DataRetriving);
        }


        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            string sessionKey = GetSessionKey();

            // The flag is cleared after the refetch, so one change triggers one reload.
            if (Session[sessionKey] != null)
            {
                RetrieveData();
                Session[sessionKey] = null;
            }
        }
        
        private void Grid_DataRetriving(object sender, EventArgs e)
        {
            // Without a parent currency, the default condition is left as it was.
            if (!ParentCurrencyID.HasValue)
            {
                return;
            }

            SelectQuery childrenQuery = GetExistingChildrenCurrenciesQuery();

            // For example, with the parent as source and ID 5, currencies that are destinations of
            // rates from 5 are left out, and so is 5 itself.
            DefaultCondition = Expression.NotIn("CurrencyID", childrenQuery).And(
                                                Expression.NotEqual("CurrencyID", ParentCurrency.CurrencyID)
                                               );
        }

        private string GetSessionKey()
        {
            // The key comes from the opposite direction: a parent on the source side reads the
            // destination-rates flag, and the reverse.
            return ParentCurrencyIsSource ?
                            Config<SessionKeys>.Current.DestinationCurrencyRatesChanged :
                            Config<SessionKeys>.Current.SourceCurrencyRatesChanged;
        }

        private string ParentCurrencyPropertyName
        {
            get
            {
                return ParentCurrencyIsSource ? "SourceCurrency.CurrencyID" : "DestinationCurrency.CurrencyID";
            }
        }

        private string ChildCurrencyPropertyName
        {
            get
            {
                return ParentCurrencyIsSource ? "DestinationCurrency.CurrencyID" : "SourceCurrency.CurrencyID";
            }
        }

        /// <summary>
        /// Builds a subquery over rates that selects the child-side currency ID of each rate whose
        /// parent-side ID equals the edited currency's ID.
        /// </summary>
        private SelectQuery GetExistingChildrenCurrenciesQuery()
        {
            SelectQuery query = new SelectQuery(true);

            query.Mapping = EntityInfo<CurrencyRate>.Current;
            query.AddColumn(ChildCurrencyPropertyName);
            query.Where = Expression.Equal(ParentCurrencyPropertyName, ParentCurrencyID);
            
            return query;
        }
    }
}
