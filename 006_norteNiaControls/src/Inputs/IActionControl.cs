/*
 * A permission control that also carries a named action and a visibility flag.
 */
using System;
using System.Web.UI;

namespace norteNia.Controls.Inputs
{
	public interface IActionControl: IPermissionControl
	{
        string Action { get; set; }

		Boolean Visible { get; set; }
	}
}
