using System.Text;
using System.Web.UI;
using Core.Web.Admin.Controls;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using Core.Web.Objects.Actions;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Messages;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation;

namespace Core.Web.Objects.Controls
	{
	/// <summary>
	/// Base class for all admin editor controls. Provides behaviors, useful for editor controls.
	/// </summary>
	/// <typeparam name="T">The type of the managed entity.</typeparam>
	public class CoreEditorControl<T> : norteNia.BLL.Controls.EditorControl<T>, IStatelessControl
    where T : class, IBusinessObject, new()
    {
		/// <summary>
    /// Backing store for the validation summary control.
    /// </summary>
    protected Admin.PageElements.ValidationSummary Errors;
		
    /// <summary>
    /// Backing store for the action result view control.
    /// </summary>
    protected Admin.PageElements.ActionResultView CustomActionResult;

    /// <summary>
    /// Backing store for the buttons panel.
    /// </summary>
    protected HorizontalButtonsPanel Buttons;
    
    /// <summary>
    /// The id of the JavaScript function, used to wrap the FCK editor.
    /// </summary>
    protected string FCKWrapperID = Config<Constants.JSConstants>.Current.FckWrapperID;
 
    /// <summary>
    /// The id of the edit interface form.
    /// </summary>
    protected string EditFormID = Config<Constants.JSConstants>.Current.EditFormID;

    /// <summary>
    /// Gets the URL for the icons directory.
    /// </summary>
    public string IconsPath
      {
      get
        {
        return Global.FrontEndResourceManager.GetImagePath("IconsDirectoryPath");
        }
      }

		/// <summary>
		/// Overrides the base method in order to set the validator provider and to add the default action buttons.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnInit (System.EventArgs e)
			{
			// The validator provider must be set before base.OnInit, because the base class may
			// use it while it initializes.
			this.ValidatorProvider = new ObjectValidator<T> (Global.ValidationCache);

			base.OnInit (e);

			if (this.CustomActionResult != null)
				{
				// Result messages come from this control, so the view shows this editor's save and
				// delete results.
				this.CustomActionResult.ActionResultSource = this;
				}

			// Buttons are added after base.OnInit so the page and the Buttons panel are ready.
			this.AddActionButtons ();
			}

		/// <summary>
		/// Overrides the base method in order to bind the data controls after the page is loaded.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnLoad (System.EventArgs e)
			{
			base.OnLoad (e);
			// Data is bound on every load, postbacks included. Overrides that must not rebind
			// input on postback have to check IsPostBack themselves.
			this.DataBind ();
			}

      /// <summary>
      /// Saves the data in the given control.
      /// </summary>
      public override void Save()
        {
        // The page-top script is registered even when the save fails, so the user scrolls up to
        // the messages either way.
        base.Save();

        //// Go To Page Element ID Variable comming from Config
        this.ClientScriptManager.RegisterStartUpScript(Config<Constants.JSConstants>.Current.GoOnPageTopScriptKey, Config<Constants.JSConstants>.Current.GoOnPageTopScript);
        }

		/// <summary>
		/// Gets the input's container CSS class.
		/// </summary>
		/// <param name="control">The control, for which the container CSS class is required.</param>
		/// <returns>Returns the declared for the specified control CSS class.</returns>
		public string GetRegionCSSClass (IValidator control)
			{
			StringBuilder cssClass = new StringBuilder (Config<Constants.CssConstants>.Current.InputRegionClass);
			// Classes add up. For example, an invalid checkbox gets the region class, then the
			// invalid class, then the checkbox class, separated by spaces.
			if (control.IsValid == false)
				{
				cssClass.AppendFormat (" {0}", Config<Constants.CssConstants>.Current.InputRegionInvalidClass);
				}

			if (control is CheckBox)
				{
				cssClass.AppendFormat (" {0}", Config<Constants.CssConstants>.Current.AdminCheckBoxRegionClass);
				}

			if (control is TextArea)
				{
				cssClass.AppendFormat (" {0}", Config<Constants.CssConstants>.Current.AdminFCKEditorRegionClass);
				}

			return cssClass.ToString ();
			}

		/// <summary>
		/// Adds the default action buttons for the editor control: Save and Cancel.
		/// </summary>
		protected virtual void AddActionButtons ()
			{
			// The buttons only appear when the hosting page is an IManagementController, because
			// Cancel needs it to leave the edit.
			IManagementController manController = this.Page as IManagementController;
			if (this.Buttons != null && manController != null)
				{
				var cancelButton = new ActionButton (new CancelEditAction<T> (manController, this));
				var saveButton = new ActionButton (new SaveAction<T> (this));

				this.Buttons.AddButton (saveButton);
				this.Buttons.AddButton (cancelButton);

				// Enter-key submit is tied to Save only. Cancel never gets a key handler.
				this.SetOnEnterScript (saveButton);
				}
			}

		/// <summary>
    /// Sets the OnEnter event handler for the specified control.
    /// </summary>
    /// <param name="saveButton">The save button.</param>
    protected void SetOnEnterScript(ActionButton saveButton)
      {
      // An empty action reference means there is no client script to call, so no key handlers are
      // added.
      string actionReference = this.Buttons.GetActionReference(saveButton);
      if (string.IsNullOrEmpty(actionReference) == false)
        {
        // Only inputs that set IsSubmitOnEnterKey get the onkeydown handler. Other inputs keep the
        // browser's default Enter behaviour.
        foreach (IAttributeCollection control in PageManager.GetControls<IAttributeCollection>(this))
          {
          if (control.IsSubmitOnEnterKey)
            {
            InputsUtility.AddHandler(control, "onkeydown", string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.OnEnterScriptPattern, actionReference));
            }
          }
        }
      }
		}
	}
