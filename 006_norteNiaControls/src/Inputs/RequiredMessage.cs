/*
 * User control that renders its own content and then appends Message, the configured
 * required-field text by default. The text is written only when ControlPermission is at least
 * MinimalPermissionLevel. Both default to Write, so the text shows unless the permission is
 * lowered.
 */
using System.Web.UI;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;

namespace norteNia.Controls.Inputs {
	public class RequiredMessage : UserControl, IPermissionControl {
		PermissionTypes controlPermision = PermissionTypes.Write;
		private PermissionTypes minimalPermisionLevel = PermissionTypes.Write;
		private string message = Config<norteNia.Core.Constants.Messages>.Current.RequiredMessage;

		#region Properties
		public string Message {
			get { return message; }
			set { message = value; }
		}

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
		#endregion

		#region Overrides
		protected override void Render( HtmlTextWriter writer ) {
			base.Render( writer );

			if ( ControlPermission >= MinimalPermissionLevel ) {
				writer.Write( message );
			}
		} 
		#endregion
	}
}
