/*
 * Admin grid of advertisement sources whose delete flags the selected rows as deleted and saves
 * them rather than removing records. DeleteSelectedItems refuses an empty selection and then runs
 * the flagging. It clears the selection and reloads the grid, and reports the outcome twice:
 * through ActionResult and through the returned CommandResultInfo, each with the same configured
 * message.
 */
using Core.DBO.Entity.Customers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using norteNia.Core;
using norteNia.Core.Commands;

namespace Core.Web.Admin.Controls.Grids
{
    public class AdvertisementSourceGridView : CoreGridView<AdvertisementSource>
    {
        public override CommandResultInfo DeleteSelectedItems()
        {
            if (SelectedItems.Count == 0)
            {
                ActionResult = new ActionResultDescriptor(
                    ActionResults.Error,
                    Config<Messages>.Current.RequiredCheckMessage);
                return new CommandResultInfo(CommandResults.Error, Config<Messages>.Current.RequiredCheckMessage);
            }

            bool result = MarkSelectedItemsAsDeleted();
            // Cleared and reloaded whatever the outcome, so the grid shows the stored state after
            // the saves.
            SelectedItems.Clear();
            RetrieveData();

            if (result)
            {
                ActionResult = new ActionResultDescriptor(
                    ActionResults.Success,
                    Config<Messages>.Current.DeleteSuccessMessage);
                return new CommandResultInfo(CommandResults.Success, Config<Messages>.Current.DeleteSuccessMessage);
            }
            else
            {
                ActionResult = new ActionResultDescriptor(
                    ActionResults.Error,
                    Config<Messages>.Current.DeleteErrorMessage);
                return new CommandResultInfo(CommandResults.Error, Config<Messages>.Current.DeleteErrorMessage);
            }
        }

        private bool MarkSelectedItemsAsDeleted()
        {
            CommandResultInfo result;
            bool returnResult = true;
            // Every selected item is flagged and saved even after a failure, and one failed save
            // makes the result false; three items with the second failing give false with all
            // three attempted.
            foreach (var item in SelectedItems)
            {
                item.Value.IsDeleted = true;
                result = item.Value.Save();
                if (!result.IsSuccess)
                    returnResult = false;
            }
            return returnResult;
        }
    }
}
