using System.Text;
using System.Web.UI;
using Core.Web.Admin.Controls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation;
using Core.Web.Objects.Actions;
using norteNia.BLL.Actions;

namespace Core.Web.Objects.Controls
  {
  /// <summary>
  /// Base class for all admin viewer controls. Provides behaviors, useful for properties view.
  /// </summary>
  /// <typeparam name="T">The type of the managed entity.</typeparam>
  public class CoreViewerControl<T> : ViewerControl<T>, IStatelessControl
    where T : class, IBusinessObject, new()
    {
    /// <summary>
    /// Backing store for the control buttons panel.
    /// </summary>
    protected HorizontalButtonsPanel Buttons;
		
    /// <summary>
    /// Gets the container CSS class for the specified control.
    /// </summary>
    /// <param name="control">The control, for which CSS class should be retrieved.</param>
    /// <returns>Returns the specified control's container CSS class.</returns>
		public string GetRegionCSSClass(IValidator control)
			{
			// The class is always the base region class, since the viewer shows no validation
			// state.
			StringBuilder cssClass = new StringBuilder(Config<CssConstants>.Current.InputRegionClass);

			return cssClass.ToString();
			}

    /// <summary>
    /// Gets the URL for the directory containing icons.
    /// </summary>
    public string IconsPath
      {
      get
        {
        return Global.FrontEndResourceManager.GetImagePath("IconsDirectoryPath");
        }
      }

    /// <summary>
    /// Initializes the control.
    /// </summary>
    /// <param name="e">The event data for the event.</param>
    protected override void OnInit(System.EventArgs e)
      {
      // As in the editor, the validator provider is set before base.OnInit.
      this.ValidatorProvider = new ObjectValidator<T>(Global.ValidationCache);
      base.OnInit(e);

      // Only a Close button is added, and only when the page is an IManagementController.
      this.AddActionButtons();
      }

    /// <summary>
    /// Loads the control.
    /// </summary>
    /// <param name="e">The event data for the event.</param>
    protected override void OnLoad(System.EventArgs e)
      {
      base.OnLoad(e);
      // Data is bound on every load, postbacks included.
      this.DataBind();
      }

		/// <summary>
    /// Adds the default action button for the viewer control: Close.
    /// </summary>
    protected virtual void AddActionButtons()
      {
      IManagementController manController = this.Page as IManagementController;
			if (this.Buttons != null && manController != null) 
        {
        ActionButton closeButton = new ActionButton(new CloseViewAction<T>(manController));

        this.Buttons.AddButton(closeButton);
				}
			}
    }
  }
