/*
 * An admin auto-complete filter box that builds a FilterTextBox as its input and takes its CSS
 * class from configuration. In OnInit it points at the relative AutoComplete.aspx service and a
 * preloader image under the application path.
 */
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;

using Core.Web.Constants;

namespace Core.Web.Objects.Controls
{
	public class AutoCompleteFilterTextBox : AutoCompleteFilterControl
	{
		#region Public Methods

		public override IExtendedInput CreateInput()
		{
			return new FilterTextBox();
		}

		#endregion

		#region Constructors

		public AutoCompleteFilterTextBox()
		{
			this.CssClass = Config<CssConstants>.Current.AdminAutoCompleteFilterTextBoxClass;
		}

		#endregion

		protected override void OnInit(System.EventArgs e)
		{
			this.ServiceUrl = "AutoComplete.aspx";
			this.PreloaderImageUri = BaseApplication.ApplicationPath + Config<Images>.Current.AutoCompletePreloaderImageUri;
			// Both values are set before base initialization runs.
			base.OnInit(e);
		}
	}
}
