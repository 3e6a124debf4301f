/*
 * Deletes the selected items of a tree view and reports the outcome on the tree as a success or
 * error result with a configured message. When the delete fails, the command's description is also
 * logged at error level.
 */
using norteNia.BLL.Actions;
using norteNia.Controls.Collections;
using norteNia.Core;
using Core.Web.Objects.Utility;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using norteNia.Core.Logging;
using log4net.Core;

namespace Core.Web.Objects.Actions
{
    public class DeleteTreeSelectedItems<T>: AbstractAction where T:norteNia.Core.Model.IEntity<int>
    {
        public AbstractTreeView<T> Tree
       {
           get;set;
       }
        public override void DoAction()
        {
            // Tree has to be set through the property before the action runs, because no
            // constructor sets it.
            CommandResultInfo resultInfo = Tree.DeleteSelectedItems();
            if (resultInfo.IsSuccess)
            {
                Tree.ActionResult = new ActionResultDescriptor(ActionResults.Success,Config<Messages>.Current.DeleteSuccessMessage);
            }
            else
            {
                Logger.Log(Level.Error, resultInfo.Description);
                Tree.ActionResult = new ActionResultDescriptor(ActionResults.Error,Config<Messages>.Current.DeleteErrorMessage);
            }
        }
    }
}
