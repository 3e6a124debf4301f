/*
 * ASP.NET custom validator tagged with IGroupValidator so that ValidationSummary's group search
 * finds it.
 */
using System.Web.UI;
using norteNia.Controls.Utilities;
using norteNia.Controls.Validation;

namespace norteNia.Controls.Inputs {
	public class CustomValidator : System.Web.UI.WebControls.CustomValidator, IGroupValidator {
		#region IGroupValidator Members

		#endregion
	}
}
