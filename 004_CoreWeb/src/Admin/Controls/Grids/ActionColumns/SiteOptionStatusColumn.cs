/*
 * Grid column that shows each site option as an on/off status and can switch it, built on
 * BooleanStatusColumn<SiteOption> with its action template and pattern read from the Actions
 * configuration. GetItemByID finds a row's option in the shared SiteOptionsCollection. IsChecked
 * reads that option's value as on or off, and UpdateItemState writes Enabled or Disabled back onto
 * the option's SiteOptionValue.
 */
using norteNia.Controls.Collections.GridColumns;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.DBO.Service.SiteOptions;
using norteNia.Core;
using norteNia.DAL.Common;
using norteNia.Controls;
using norteNia.Core.Commands;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using System;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public class SiteOptionStatusColumn : BooleanStatusColumn<SiteOption>
    {
        public override string ActionTemplate
        {
            get { return Config<Actions>.Current.ChangeSiteOptionActionTemplate; }
        }

        public override string ActionPattern
        {
            get { return Config<Actions>.Current.ChangeSiteOptionActionPattern; }
        }

        protected override SiteOption GetItemByID(int? id)
        {
            // On a miss the shared collection is reloaded once, so an option stored after the
            // cache was filled can still be found; an id still absent after the reload throws.
            if (!SiteOptionsCollection.Instance.ContainsKey(id))
                SiteOptionsCollection.Instance.UpdateCollection();

            if (SiteOptionsCollection.Instance.ContainsKey(id))
                return SiteOptionsCollection.Instance[id];
            else
                throw new norteNia.Core.Logging.CustomException(String.Format("Unknown site options (id = {0}).", id));
        }

        protected override bool IsChecked(SiteOption item)
        {
            // Only the Enabled value counts as checked; Disabled or any other stored id reads as
            // unchecked.
            SiteOptionValues optionsValue = (SiteOptionValues)item.SiteOptionValue.SiteOptionValueID;
            return optionsValue.Equals(SiteOptionValues.Enabled);
        }

        protected override void UpdateItemState(SiteOption item, bool value)
        {
            // Only the value id is changed in memory; nothing in this method saves the option.
            item.SiteOptionValue.SiteOptionValueID = (int)GetSiteOptionValueByRowStatus(value);
        }

        private static SiteOptionValues GetSiteOptionValueByRowStatus(bool isRowEnabled)
        {
            return isRowEnabled ? SiteOptionValues.Enabled : SiteOptionValues.Disabled;
        }
    }
}
