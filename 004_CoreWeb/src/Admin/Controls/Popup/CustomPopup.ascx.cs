using System;
using System.Collections.Generic;
using System.Web.UI;
using Core.Web.Constants;
using norteNia.BLL.Ajax;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Popup
{
	/// <summary>
	/// Represents the basic popup container.
	/// </summary>
	public partial class CustomPopup : BaseControl, IPopupContainer
	{
		#region Private members

		/// <summary>
		/// Gets or sets the use modal window flag.
		/// </summary>
		public bool IsModal
		{
			get { return isModal; }
			set { isModal = value; }
		}

		/// <summary>
		/// Gets or sets the logo image uri template.
		/// The {0} is the application's path.
		/// </summary>
		public string LogoImageUriTemplate
		{
			get { return logoImageUriTemplate; }
			set { logoImageUriTemplate = value; }
		}

		/// <summary>
		/// Gets or sets the close image uri template.
		/// The {0} is the application's path.
		/// </summary>
		public string CloseImageUriTemplate
		{
			get { return closeImageUriTemplate; }
			set { closeImageUriTemplate = value; }
		}

		/// <summary>
		/// Gets the computed logo image uri.
		/// </summary>
		public string LogoImageUri
		{
			// With the default template "{0}files/images/logo.gif" and an application path of
			// "/shop/", this gives "/shop/files/images/logo.gif".
			get { return string.Format(LogoImageUriTemplate, norteNia.BLL.Web.BaseApplication.ApplicationPath); }
		}

		/// <summary>
		/// Gets the computed close image uri.
		/// </summary>
		public string CloseImageUri
		{
			get { return string.Format(CloseImageUriTemplate, norteNia.BLL.Web.BaseApplication.ApplicationPath); }
		}

		#endregion

		#region Protected members

		/// <summary>
		/// Gets the instantiated inner control.
		/// </summary>
		public Control InnerControl { get; private set; }

		/// <summary>
		/// Gets the inner control's virtual path.
		/// </summary>
		public string InnerControlVirtualPath
		{
			get { return innerControlVirtualPath; }
			set { innerControlVirtualPath = value; }
		}

		/// <summary>
		/// Gets the window's height.
		/// </summary>
		public virtual int Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Gets the window's width.
		/// </summary>
		public virtual int Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Gets the javascript reference that shows and hides the modal window.
		/// </summary>
		public virtual string ShowHideReference
		{
			// The client object is a global named ClientID + "PopupWindow", the same name
			// RegisterScripts creates, so the two must change together.
			get { return string.Format("{0}PopupWindow.showHide();", ClientID); }
		}

		/// <summary>
		/// Gets the javascript reference that closes the modal window.
		/// </summary>
		public virtual string CloseReference
		{
			get
			{
				// Hides the window on the client first, then posts back the Close action so
				// CloseButtonHandler clears the form and raises Closed.
				return ShowHideReference + PopupUpdatePanel.GetPostBackEventReference(Config<Actions>.Current.Close);
			}
		}

		/// <summary>
		/// Gets or sets the passing parameters.
		/// </summary>
		public virtual Dictionary<string, object> Parameters
		{
			get
			{
				// Parameters live in session under ClientID + "Params". They survive postbacks and
				// are shared by any popup with the same ClientID in that session. A missing or
				// non-dictionary entry is replaced by a new empty dictionary, which is stored
				// back.
				var sessionParams = (Session[ClientID + parametersKey] as Dictionary<string, object>);
				if(sessionParams == null)
				{
					sessionParams = new Dictionary<string, object>();
					Parameters = sessionParams;
				}
				return sessionParams;
			}
			set { Session[ClientID + parametersKey] = value; }
		}

		/// <summary>
		/// Clears the inner area.
		/// </summary>
		public void ClearForm()
		{
			// Validators are reset to valid so that a reopened popup does not show earlier error
			// messages.
			var validators = PageManager.GetControls(this, typeof (IValidator));
			foreach (IValidator validator in validators)
			{
				validator.IsValid = true;
			}
			var inputs = PageManager.GetControls(this, typeof(IRichInput));
			foreach (IRichInput input in inputs)
			{
				input.Clear();
			}
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Occurs when the popup closed.
		/// </summary>
		public event EventHandler Closed;

		/// <summary>
		/// Fires the <see cref="Closed"/> event.
		/// </summary>
		public void FireClosedEvent()
		{
			if(Closed != null)
			{
				Closed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			// The inner control is loaded during Init on every request so it can take part in view
			// state and postback handling. An empty path leaves InnerArea as declared in markup.
			if(!string.IsNullOrEmpty(InnerControlVirtualPath))
			{
				InnerArea.Controls.Clear();
				this.InnerControl = LoadControl(InnerControlVirtualPath);
				var popupInnerControl = InnerControl as IPopupInnerControl;
				if(popupInnerControl != null)
				{
					// Set before the control is added, so the parent window is already known when
					// the control's own Init runs.
					popupInnerControl.ParentWindow = this;
				}
				InnerArea.Controls.Add(InnerControl);
			}
			base.OnInit(e);
			// Registered on every request because CloseReference posts back to this action.
			PopupUpdatePanel.AddHandler(Config<Actions>.Current.Close, CloseButtonHandler);
			AddScriptReferences();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.PreRender"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			RegisterScripts();
		}

		/// <summary>
		/// Handles the close action.
		/// </summary>
		/// <param name="args">The action arguments.</param>
		private void CloseButtonHandler(Dictionary<string, string> args)
		{
			ClearForm();
			FireClosedEvent();
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Adds the script references.
		/// </summary>
		private void AddScriptReferences()
		{
			// A ScriptManager reference also covers partial postbacks. The plain include is keyed,
			// so the script is emitted once per page.
			var path = norteNia.BLL.Web.BaseApplication.ApplicationPath + fileName;
			var mgr = ScriptManager.GetCurrent(Page);
			if (mgr != null)
			{
				mgr.Scripts.Add(new ScriptReference(path));
			}
			else
			{
				Page.ClientScript.RegisterClientScriptInclude(Config<JSConstants>.Current.PopupScriptKey, path);
			}
		}

		/// <summary>
		/// Registers the inline scripts.
		/// </summary>
		private void RegisterScripts()
		{
			// For ClientID "Edit1" at the default size this produces "Edit1PopupWindow = new
			// PopupWindow('Edit1Popup', '<hidden field id>', 'Edit1RoundedContent', 780, 500);".
			string statement = string.Format("{0}PopupWindow = new PopupWindow('{0}Popup', '{1}', '{0}RoundedContent', {2}, {3});", 
				ClientID, 
				PopupParentIDHiddenField.ClientID,
				Width, 
				Height
			);
			if (ScriptManager.GetCurrent(Page) != null)
			{
				// The key includes ClientID, so each popup on a page registers its own
				// initialization once.
				ScriptManager.RegisterStartupScript(this, typeof(CustomPopup), ClientID + js.Initialization, statement, true);
			}
			else
			{
				Page.ClientScript.RegisterStartupScript(typeof(CustomPopup), ClientID + js.Initialization, statement, true);
			}
		}

		#endregion

		#region Fields

		private string innerControlVirtualPath = string.Empty;
		private const string fileName = "Admin/Files/js/PopupWindow.js";
		private int height = 500;
		private int width = 780;
		private bool isModal = true;
		private string logoImageUriTemplate = "{0}files/images/logo.gif";
		private string closeImageUriTemplate = "{0}Admin/Files/images/btn-logout.gif";
		private const string parametersKey = "Params";

		#endregion
	}
}
