/*
 * Base listing that, at init, links the optional action result view and item counter to the grid
 * and gives the grid an object validator for T.
 */
using System;
using norteNia.BLL.Controls;
using Core.Web.Admin.PageElements;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Controls
{
    public class CoreListingControl<T> : ListingControl<T> where T : class, IBusinessObject, new()
    {
        protected ActionResultView CustomActionResult;

        protected norteNia.Controls.Collections.ItemsCounter ItemsCounter;


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (CustomActionResult != null)
            {
                CustomActionResult.ActionResultSource = Grid;
            }

            if (Grid != null)
            {
                Grid.ValidatorProvider = new norteNia.Validation.ObjectValidator<T>(Global.ValidationCache);
                // A rule set already named on the grid is kept; only an empty one falls back to
                // the configured in-place set.
                if (string.IsNullOrEmpty(Grid.ValidationRuleSet))
                {
                    Grid.ValidationRuleSet = norteNia.Core.Config.Constants.Config<Constants.Constants>.Current.GridViewInplaceValidationRuleSet;
                }
            }

            if (Grid != null && ItemsCounter != null)
            {
                ItemsCounter.Items = Grid;
            }
        }
    }
}
