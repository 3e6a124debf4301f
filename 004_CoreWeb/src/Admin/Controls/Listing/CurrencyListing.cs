/*
 * Admin listing of currencies with a search box. Its one action sends the rows ticked in the grid
 * to the shared currency rate manager and shows the outcome as the control's action result.
 */
namespace Core.Web.Admin.Controls.Listing
{
    using System.Collections.Generic;

    using Core.Web.Objects.Controls;
    using Core.DBO.Entity.Currencies;

    public class CurrencyListing : CoreListingControl<Currency>
    {
        protected FilterTextBox SearchBox;

        public void UpdateSelectedCurrencies()
        {
            List<Currency> selectedItems = new List<Currency>(Grid.SelectedItems.Values);
            
            norteNia.Core.Commands.CommandResultInfo result = Global.CurrencyRatesManager.UpdateRates(selectedItems);
            ActionResult = GetActionResult(result);
        }

        private static norteNia.Core.ActionResultDescriptor GetActionResult(norteNia.Core.Commands.CommandResultInfo resultInfo)
        {
            string description = resultInfo.Description;
            // A failed command maps to Error and any success maps to Success; the command's
            // description text is passed through unchanged.
            norteNia.Core.ActionResults state = resultInfo.IsSuccess ? norteNia.Core.ActionResults.Success : norteNia.Core.ActionResults.Error;
            norteNia.Core.ActionResultDescriptor result = new norteNia.Core.ActionResultDescriptor(state, description);

            return result;
        }
    }
}
