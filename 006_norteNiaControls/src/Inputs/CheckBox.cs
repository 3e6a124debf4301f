/*
 * Check box input that joins the validation and permission framework and reshapes its rendered
 * markup. OnPreRender disables the input when ControlPermission is below MinimalPermissionLevel.
 * Render captures the base output in a string and, when it matches IncorrectCheckBoxPattern, folds
 * the wrapping span into the input tag before writing it. PropertyValue converts loosely typed
 * values to Checked, and Validate hands that value to the ControlTemplate.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.Controls.Inputs.Common;
using norteNia.Controls.Validation;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;

namespace norteNia.Controls.Inputs {
	public class CheckBox : System.Web.UI.WebControls.CheckBox, IValidatorInput, IPermissionControl {
		readonly ControlTemplate template = new ControlTemplate();

		private string errorMessage;
		PermissionTypes controlPermision = PermissionTypes.Write;
		/// <summary>
		/// Both permissions default to Write and are compared by enum order, so an unconfigured box
		/// stays enabled.
		/// </summary>
		private PermissionTypes minimalPermisionLevel = PermissionTypes.Write;

		#region Config Properties
		public InputsConfig Config
		{
			get { return Config<InputsConfig>.Current; }
		} 	
		#endregion
		#region Overrides
		protected override void OnInit( EventArgs e ) {
			base.OnInit( e );
		}

		protected override void OnPreRender( EventArgs e ) {
			base.OnPreRender( e );
			if ( ControlPermission < minimalPermisionLevel ) {
				InputAttributes[ "disabled" ] = "disabled";
				Enabled = false;
			}
		}

		#endregion
		protected override void Render( HtmlTextWriter writer ) {
			StringBuilder stringWriter = new StringBuilder();
			HtmlTextWriter htmlWriter = new HtmlTextWriter( new StringWriter( stringWriter ) );

			base.Render( htmlWriter );

			string renderOutput = stringWriter.ToString();

			// With the default strings, <span class="a"><input id="b"/></span> first loses
			// "><input" to give <span class="a" id="b"/></span>. It then loses "</span>", and
			// "<span" becomes "<input", giving <input class="a" id="b"/>.
			Regex regex = new Regex( Config.IncorrectCheckBoxPattern );
			if ( regex.IsMatch( renderOutput ) ) {
				renderOutput = renderOutput.Replace( Config.IncorrectInputStart, string.Empty );
				renderOutput = renderOutput.Replace( Config.SpanEnd, string.Empty );
				renderOutput = renderOutput.Replace( Config.SpanStart, Config.InputStart );
			}
			writer.Write( renderOutput );
		}


		#region IInput Members

		public virtual IControlTemplate Template {
			get { return template; }
		}

		public object PropertyValue {
			get {
				return Checked;
			}
			set {
				// Null or empty text gives false. Any other value must parse as a boolean, so
				// "true" or a bool's own "True" work, while "1" throws
				// ArgumentOutOfRangeException.
				if ( value == null || string.IsNullOrEmpty(value.ToString()))
					Checked = false;
				else {
					bool boolValue;
					if ( Boolean.TryParse( value.ToString(), out boolValue ) )
						Checked = boolValue;
					else throw new ArgumentOutOfRangeException( "value", "Please specify boolean value" );
				}
			}
		}


		public void Clear() {
			Checked = false;
		}

		#endregion

		#region IPermissionControl Members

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

		#region IValidator Members

		public void Validate() {
			Template.Validate( this, PropertyValue );
		}

		public bool IsValid {
			get {
				return isValid;
			}
			set {
				isValid = value;
			}
		}

		public string ErrorMessage {
			get {
				return errorMessage;
			}
			set {
				errorMessage = value;
			}
		}

		public bool IsSubmitOnEnterKey {
			get {
				return true;
			}
		}

		#endregion

		#region Fields
		/// <summary>
		/// Starts true, so a box that was never validated reports valid.
		/// </summary>
		private bool isValid = true;
		#endregion
	}
}
