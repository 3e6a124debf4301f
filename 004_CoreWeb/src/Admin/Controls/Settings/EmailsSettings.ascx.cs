using System;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Settings
{
	/// <summary>
	/// Represents settings editor used to set the emails setings.
	/// </summary>
	public partial class EmailsSettings : BaseControl, IStatelessControl
	{
		#region Event Handling

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The title comes from configuration and is set during Init, before the container
			// renders.
			SettingsEditorContainer.Title = Config<SettingsConfig>.Current.EmailSettingsTitle;
		}

		/// <summary>
		/// Forces setting re-reading from database.
		/// </summary>
		public void ForceDataBind()
		{
			// The container does the rebinding; this control holds no setting state of its own.
			SettingsEditorContainer.ForceDataBind();
		}
		#endregion
	}
}
