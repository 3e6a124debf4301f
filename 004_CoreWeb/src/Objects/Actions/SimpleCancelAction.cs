/*
 * Provides a generic cancel action that calls the editor's Cancel and then redirects the response
 * to RedirectionUrl. The single-argument constructor leaves the URL unset, so it has to be
 * assigned before DoAction runs, as the permission cancel action does.
 */
using System.Web;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class SimpleCancelAction<T> : AbstractAction where T:class, IBusinessObject, new()
	{
		public string RedirectionUrl { get; set; }

		private readonly IEditablePlaceHolder<T> editor;

		public SimpleCancelAction(string redirectionUrl, IEditablePlaceHolder<T> editor)
			: base(new ActionDescription(Config<ActionsUI>.Current.CancelActionTitle, Config<ActionsUI>.Current.CancelActionDescription))
		{
			this.RedirectionUrl = redirectionUrl;
			this.editor = editor;
		}

		public SimpleCancelAction(IEditablePlaceHolder<T> editor)
			: base(new ActionDescription(Config<ActionsUI>.Current.CancelActionTitle, Config<ActionsUI>.Current.CancelActionDescription))
		{
			this.editor = editor;
		}

		public override void DoAction()
		{
			// Cancel runs before the redirect, because Response.Redirect with one argument ends
			// the request.
			this.editor.Cancel();
			HttpContext.Current.Response.Redirect(this.RedirectionUrl);
		}
	}
}
