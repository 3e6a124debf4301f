using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Admin.Controls.Setup;
using Core.Web.Objects.Utility;
using norteNia.BLL.Ajax;
using norteNia.BLL.Web;

namespace Core.Web.Admin
{
	public class Setup : BasePage
	{
		#region MemberVariables

		private SetupStepControl[] stepControls;
		private bool isTabChanged;

		#endregion

		#region HtmlControls

		// Core Update Panels
		protected norteNia.BLL.Ajax.UpdatePanel SetupUpdatePanel;
		
		// Tab Controls
		protected norteNia.Controls.Tabs.TabContainer SetupTabMenu;
		protected norteNia.Controls.Tabs.TabItem StartTab;
		protected Controls.Setup.Start StartStep;
		protected norteNia.Controls.Tabs.TabItem DatabaseDetailsTab;
		protected Controls.Setup.DatabaseDetails DatabaseDetailsStep;
		protected norteNia.Controls.Tabs.TabItem AccountDetailsTab;
		protected Controls.Setup.AccountDetails AccountDetailsStep;
		protected norteNia.Controls.Tabs.TabItem SMTPDetailsTab;
		protected Controls.Setup.SmtpDetails SmtpDetails;
		protected norteNia.Controls.Tabs.TabItem InstallationTab;
		protected Controls.Setup.Installation InstallationStep;
		protected norteNia.Controls.Tabs.TabItem FinishTab;
		protected Controls.Setup.Finish FinishStep;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the current step in the <see cref="SetupTabMenu"/>.
		/// </summary>
		protected int CurrentStep
		{
			get
			{
				// If no tab is active, the start step is used.
				int? currentStep = SetupTabMenu.ActiveItemIndex;
				if (currentStep != null)
					return (int)currentStep;
				else
					return 0;
			}
			set
			{
				SetupTabMenu.ActiveItemIndex = value;
			}
		}

		/// <summary>
		/// Gets the number of steps in the setup wizard.
		/// </summary>
		protected int StepCount
		{
			get
			{
				return SetupTabMenu.Items.Count;
			}
		}


		/// <summary>
		/// Gets the title of the current step in the setup wizard.
		/// </summary>
		protected string CurrentStepTitle
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				// With six steps, index 2 gives "Step 2 of 4: ". Index 0 and the last index, 5,
				// show only the title.
				if (CurrentStep != 0 && CurrentStep != StepCount - 1)
					builder.AppendFormat("Step {0} of {1}: ", CurrentStep, StepCount - 2); // first and last not numbered
				// Assumes the tab count equals stepControls.Length. Any extra tab would throw
				// IndexOutOfRangeException here.
				builder.Append(stepControls[CurrentStep].Title);
				return builder.ToString();
			}
		}

		/// <summary>
		/// Gets the description of the current step in the setup wizard.
		/// </summary>
		protected string CurrentStepDescription
		{
			get
			{
				return stepControls[CurrentStep].Description;
			}
		}

		#endregion



		#region Setup

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			if (!Global.IsSetupMode)
			{
				// Response.Redirect ends the response, so the wizard cannot be reached once setup
				// mode is off.
				Response.Redirect(UrlBuilder.AdminDefaulPage);
			}

			(Master as CoreAdmin).HideSidePanel = true;

			// The order must match the tab order in SetupTabMenu. CurrentStep is a tab index and
			// directly indexes this array.
			stepControls = new SetupStepControl[]
			{
				this.StartStep,
				this.DatabaseDetailsStep,
				this.AccountDetailsStep,
				this.SmtpDetails,
				this.InstallationStep,
				this.FinishStep
			};

			// Handlers are attached during Init on every request, so step button events raised
			// later in the postback reach this page.
			InitializeStepControls();

			if (isTabChanged)
			{
				DatabindCurrentStep();
			}
		}

		/// <summary>
		/// Raises the <see cref="E:Load"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			int i = 0;
			foreach (norteNia.Controls.Tabs.ITabItem tab in SetupTabMenu.Items)
			{
				// Only the current tab stays enabled, so the user cannot jump ahead by clicking.
				// Steps change only through Next and Previous.
				tab.Enabled = i == CurrentStep;
				i++;
			}

			// On the first request this binds the start step. Next and Previous rebind the step
			// themselves.
			if (!IsPostBack || isTabChanged)
			{
				DatabindCurrentStep();
			}
		}

		/// <summary>
		/// Raises the <see cref="E:Unload"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnUnload(EventArgs e)
		{
			base.OnUnload(e);
			
			// Removes the handlers added in Init. A new delegate removes them because delegates
			// compare by target and method.
			ClearStepControls();
		}

		#endregion

		#region OverrideMethods

		/// <summary>
		/// Do not restrict access to this page.
		/// </summary>
		protected override void CheckModuleEnabled()
		{
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Handles the <see cref="ActiveTabChanged"/> event in the <see cref="SetupTabMenu"/> action control.
		/// </summary>
		protected void TabItemActivateHandler(object sender, norteNia.Core.EventArguments.EventArgs<norteNia.Controls.Tabs.ITabItem> e)
		{
			isTabChanged = true;
		}

		protected void NextStepHandler(object sender, System.EventArgs e)
		{
			if (CurrentStep < StepCount - 1)
			{
				// Disables the step being left before moving on. At the last step the index stays
				// the same and that step is bound again.
				SetupTabMenu.Items[CurrentStep].Enabled = false;
				CurrentStep++;
			}
			DatabindCurrentStep();
		}

		protected void PreviousStepHandler(object sender, System.EventArgs e)
		{
			if (CurrentStep > 0)
			{
				// At the first step the index stays at 0 and the start step is bound again.
				SetupTabMenu.Items[CurrentStep].Enabled = false;
				CurrentStep--;
			}
			DatabindCurrentStep();
		}
		
		#endregion

		#region HelperMethods

		/// <summary>
		/// Initializes the events for the <see cref="SetupStepControl"/>s.
		/// </summary>
		private void InitializeStepControls()
		{
			if (stepControls != null)
			{
				foreach (SetupStepControl stepControl in stepControls)
				{
					stepControl.NextStep += new EventHandler(NextStepHandler);
					stepControl.PreviousStep += new EventHandler(PreviousStepHandler);
				}
			}
		}

		/// <summary>
		/// Clears the events for the <see cref="SetupStepControl"/>s.
		/// </summary>
		private void ClearStepControls()
		{
			if (stepControls != null)
			{
				foreach (SetupStepControl stepControl in stepControls)
				{
					stepControl.NextStep -= new EventHandler(NextStepHandler);
					stepControl.PreviousStep -= new EventHandler(PreviousStepHandler);
				}
			}
		}

		/// <summary>
		/// Databinds the current step.
		/// </summary>
		private void DatabindCurrentStep()
		{
			// An out-of-range index binds nothing instead of throwing.
			if (CurrentStep >= 0 && stepControls != null && CurrentStep < stepControls.Length)
			{
				stepControls[CurrentStep].DataBind();
			}
		}

		#endregion
	}



}
