/*
 * Grid of currency rates shown for a parent currency. Each successful save, delete or bulk delete
 * sets a session flag saying which rate list changed, chosen by ParentCurrencyIsSource. The select
 * columns are extended so each row loads the keys of both currencies and of its update type.
 */
using System.Collections.Generic;
using System.Web.SessionState;
using norteNia.Core.Commands;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Currencies;
using norteNia.Core;

namespace Core.Web.Admin.Controls.Grids
{
    public class CurrencyRateGridView : CoreGridView<CurrencyRate>
    {
        /// <summary>
        /// The current item of the Currency bean in the global entity storage, or null when there
        /// is no such bean.
        /// </summary>
        protected Currency ParentCurrency
        {
            get
            {
                Currency result = null;
                if (Global.EntityStorage.GetBean<Currency>() != null)
                {
                    result = Global.EntityStorage.GetBean<Currency>().CurrentItem;
                }
                return result;
            }
        }

        /// <summary>
        /// True makes changes set the destination-rates flag; false makes them set the source-rates
        /// flag.
        /// </summary>
        public bool ParentCurrencyIsSource { get; set; }

        public override CommandResultInfo Save(int? id)
        {
            CommandResultInfo result = base.Save(id);

            // Failed results leave the session flags as they are.
            if (result.IsSuccess)
            {
                MarkGridViewAsChanged();
            }

            return result;
        }

        public override CommandResultInfo Delete(int? id)
        {
            var result = base.Delete(id);

            if (result.IsSuccess)
            {
                MarkGridViewAsChanged();
            }

            return result;
        }

        public override CommandResultInfo DeleteSelectedItems()
        {
            var result = base.DeleteSelectedItems();

            if (result.IsSuccess)
            {
                MarkGridViewAsChanged();
            }

            return result;
        }

        public override IList<IColumn> SelectColumns
        {
            get
            {
                var result = base.SelectColumns;
                result.Add(new PropertyColumn("SourceCurrency.CurrencyID"));
                result.Add(new PropertyColumn("DestinationCurrency.CurrencyID"));
                // The update type's key too, so that a rate edited in the row keeps its update type.
                result.Add(new PropertyColumn("RateUpdateType.RateUpdateTypeID"));

                return result;
            }
        }

        private void MarkGridViewAsChanged()
        {
            if (ParentCurrencyIsSource)
            {
                // This grid only ever sets the flag to true; it never clears it.
                Session[Config<SessionKeys>.Current.DestinationCurrencyRatesChanged] = true;
            }
            else
            {
                Session[Config<SessionKeys>.Current.SourceCurrencyRatesChanged] = true;
            }
        }
    }
}
