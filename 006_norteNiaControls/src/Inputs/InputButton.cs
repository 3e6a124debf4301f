/*
 * HTML input button that carries a client-side action and hides itself when permission is too low.
 * Setting Action writes it, followed by a configured delimiter and postfix, into the attribute
 * named by JSConstants.ClickEvent. OnPreRender sets Visible to false when ControlPermission is
 * below MinimalPermissionLevel.
 */
using System;
using System.Web.UI.HtmlControls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs.Common;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;

namespace norteNia.Controls.Inputs {
	public class InputButton : HtmlInputButton, IActionControl, IPermissionControl, IAttributeCollection {
		private string action;
		PermissionTypes controlPermision = PermissionTypes.Write;
		private PermissionTypes minimalPermisionLevel = PermissionTypes.Write;

		public PermissionTypes ControlPermission {
			get {
				return controlPermision;
			}
			set {
				controlPermision = value;
			}
		}

		public PermissionTypes MinimalPermissionLevel {
			get {
				return minimalPermisionLevel;
			}
			set { minimalPermisionLevel = value; }
		}

		#region IActionControl Members
		public string Action {
			get { return action; }
			set {
				action = value;
				// Each set overwrites the attribute, so only the last action applies; a null value
				// leaves just the delimiter and postfix.
				Attributes[ Config<JSConstants>.Current.ClickEvent ] = value + Config<JSConstants>.Current.JavascriptOperatorDelimiter +
                                                                       Config<JSConstants>.Current.ButtonClickPostfix;
			}
		}

		public bool IsSubmitOnEnterKey {
			get { return false; ; }
		}
		#endregion

		#region Overrides
		protected override void OnPreRender( EventArgs e ) {
			base.OnPreRender( e );

			if ( ControlPermission < minimalPermisionLevel ) {
				Visible = false;
			}
		}
		#endregion

		#region IAttributeCollection Members

		/// <summary>
		/// Explicit implementation exposing the inherited Attributes through IAttributeCollection.
		/// </summary>
		System.Web.UI.AttributeCollection IAttributeCollection.Attributes {
			get {
				return Attributes;
			}
		}

		#endregion
	}
}
