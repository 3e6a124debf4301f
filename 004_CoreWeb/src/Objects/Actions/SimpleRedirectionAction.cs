/*
 * Provides a plain action that redirects the current response to RedirectionUrl. The constructors
 * differ only in whether the URL and an action description are supplied up front.
 */
using System.Web;
using norteNia.BLL.Actions;

namespace Core.Web.Objects.Actions
{
	public class SimpleRedirectionAction : AbstractAction
	{
		public string RedirectionUrl { get; set; }

		public SimpleRedirectionAction(string redirectionUrl)
		{
			this.RedirectionUrl = redirectionUrl;
		}

		public SimpleRedirectionAction(string redirectionUrl, IActionDescription actionDescription)
			: base(actionDescription)
		{
			this.RedirectionUrl = redirectionUrl;
		}

		public SimpleRedirectionAction(IActionDescription actionDescription)
			: base(actionDescription) { }

		public SimpleRedirectionAction() { }

		public override void DoAction()
		{
			// Response.Redirect with one argument ends the current request, so nothing placed
			// after this call would run.
			HttpContext.Current.Response.Redirect(this.RedirectionUrl);
		}
	}
}
