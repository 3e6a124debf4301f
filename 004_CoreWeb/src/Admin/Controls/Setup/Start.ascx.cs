/*
 * Opening wizard step with a single Next button. It binds the result view to the request's action
 * result and, when Next posts back, raises the next-step event without checking or saving
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.Setup
{
	using Constants = norteNia.Core.Config.Constants;

	public class Start : SetupStepControl
	{
		#region Child Controls

		protected PageElements.ValidationSummary	Errors;
		protected PageElements.ActionResultView		CustomActionResult;

		protected PageElements.SpanButton			Next;

		#endregion

		public override string Title
        {
			get
			{
				return Constants.Config<Core.Web.Constants.UI.UI>.Current.StartStepTitle;
			}
		}

		/// <summary>
		/// Registering the handler and giving the button the matching post-back reference together
		/// make a click of Next reach NextStepHandler.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

            AddHandler(Constants.Config<Core.Web.Constants.Actions>.Current.NextStep, NextStepHandler);
			Next.Action = GetPostBackEventReference(Constants.Config<Core.Web.Constants.Actions>.Current.NextStep);
			
			CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
		}

		private void NextStepHandler(Dictionary<string, string> actionArgs)
		{
			FireNextStepEvent();
		}
	}
}
