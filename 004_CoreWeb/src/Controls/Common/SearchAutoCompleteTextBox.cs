/*
 * Text box that, just before rendering, registers a client start-up autocomplete script aimed at
 * the search handler URL, with the configured service key passed as a query parameter.
 */
using System;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;

namespace Core.Web.Controls.Common
{
	/// <summary>
	/// Allows to automatically search for similar words.
	/// </summary>
	public class SearchAutoCompleteTextBox : TextBox
	{
		#region Protected Members

		/// <summary>
		/// The script key is formatted with ClientID, so each instance registers its own script;
		/// the host page must be a BasePage or the cast throws.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			((BasePage)this.Page).RegisterStartUpScript(
				string.Format(Config<AutoCompleteConfig>.Current.ScriptNameTemplate, this.ClientID),
				string.Format(
					Config<AutoCompleteConfig>.Current.AutoCompleteScript, this.ClientID,
					BaseApplication.ApplicationPath +
					Config<JSConstants>.Current.SearchAutoCompleteHandlerUrl + "?" +
					AutoCompleteControl.ServiceKeyParamName + "=" + Config<JSConstants>.Current.SearchAutoCompleteServiceKey));

			base.OnPreRender(e);
		}

		#endregion
	}
}
