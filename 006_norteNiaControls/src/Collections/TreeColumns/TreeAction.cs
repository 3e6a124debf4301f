/*
 * Base for a per-node tree action: subclasses implement DoAction and may narrow Applicatable,
 * Enabled and GetConfirmationMessage, which by default allow every item and give an empty message.
 * AbstractTreeView registers a TreeActionHandler for each action under its ActionPattern, and that
 * handler runs DoAction only for a found node that passes both checks.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.Core;
using norteNia.Core.Extension;
using norteNia.Core.Commands;
using norteNia.Core.Model;
using norteNia.Core.Logging;
using norteNia.Core.Security;
using norteNia.Core.Config.Constants;

using norteNia.DAL.BusinessObjects;

using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Collections.TreeColumns
{
	public abstract class TreeAction<T> where T : IEntity<int>
	{
		#region Properties

		public AbstractTreeView<T> Tree { get; set; }

		/// <summary>
		/// Title as hyperlink text
		/// </summary>
		public string Title { get; set; }

		//tooltip
		public string Description { get; set; }

		//{0} - unique stamp
		//{1} - ID of item
		public string ActionTemplate { get; set; }
		public string ActionPattern { get; set; }

		public string CssClass { get; set; }
		public string DisabledCssClass { get; set; }
		#endregion

		#region Methods

		public abstract CommandResultInfo DoAction(T item);
		public virtual bool Applicatable(T item)
		{
			return true;
		}

		public virtual bool Enabled(T item)
		{
			return true;
		}

		public virtual string GetConfirmationMessage(T item)
		{
			return string.Empty;
		}

		#endregion
	}
}
