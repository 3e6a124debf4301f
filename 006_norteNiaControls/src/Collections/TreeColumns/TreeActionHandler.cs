using System;
using System.Collections.Generic;

using norteNia.Core;
using norteNia.Core.Logging;

using norteNia.Core.Config.Constants;

using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Collections.TreeColumns
{
	/// <summary>
	/// Handles click on the Tree action button,
	/// fires Tree action handler.
	/// </summary>
	public class TreeActionHandler<T> where T : norteNia.Core.Model.IEntity<int>
	{
		public TreeAction<T> Action { get; set; }
		public AbstractTreeView<T> Tree { get; set; }

		/// <summary>
		/// Executes action on the item provided in args.
		/// Expects the ID action parameter key present.
		/// </summary>
		/// <param name="args">Key-value collection of parameters from the form</param>
		public void ActionHandler(Dictionary<string, string> args)
		{
			//args should contain key and value for accessing correct row
			if (args.ContainsKey(Config<TreeControlConfig>.Current.IDActionParam))
			{
				string argument = args[Config<TreeControlConfig>.Current.IDActionParam];
				int id;
				// A missing key, a non-numeric ID, an unknown node or an item the action does not
				// apply to or is not enabled for leaves ActionResult as it was.
				if (int.TryParse(argument, out id))
				{
					//fetch item and call 
					norteNia.Core.Model.TreeNode<T> node = Tree.TreeModel.FindTreeNode(id);
					if (node != null && Action.Applicatable(node.Value) && Action.Enabled(node.Value))
					{
						norteNia.Core.Commands.CommandResultInfo result = Action.DoAction(node.Value);
						if (result.IsSuccess)
						{
							// Success and failure use the delete messages whatever the action is.
							Tree.ActionResult = new ActionResultDescriptor(ActionResults.Success, Config<norteNia.Core.Constants.Messages>.Current.DeleteSuccessMessage);
							return;
						}
						Logger.Log(log4net.Core.Level.Error, result.Description);
						Tree.ActionResult = new ActionResultDescriptor(ActionResults.Error, Config<norteNia.Core.Constants.Messages>.Current.DeleteErrorMessage);

					}
				}
			}
		}
	}
}
