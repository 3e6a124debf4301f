/*
 * Text box that attaches a datepicker and a client-side assistant object to itself, plus an
 * optional clear button. OnInit registers the assistant script file. OnPreRender either marks a
 * read-only box readonly or registers two startup scripts: first the assistant instance, then the
 * datepicker setup that uses it. Script and variable names are derived from ClientID, and CSS
 * classes and script templates come from InputsConfig.
 */
using System.IO;
using System.Text;
using System.Web.UI;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Inputs {
	public class DateTextBox : TextBox {
		private string onChange = string.Empty;
		private string iconPath = ApplicationInstance.ApplicationPath + Config<InputsConfig>.Current.SelectDateIcon;
		private string buttonCssClass = Config<InputsConfig>.Current.CalendarButtonClass;
		private string buttonClearCssClass = Config<InputsConfig>.Current.CalendarClearButtonClass;
		private string buttonOverCssClass = Config<InputsConfig>.Current.CalendarButtonOverClass;

		public string ButtonCssClass {
			// While editable, HandCssClass is appended after a space; read-only boxes get the bare
			// class.
			get { return ReadOnly ? buttonCssClass : string.Format( "{0} {1}", buttonCssClass, Config<CssConstants>.Current.HandCssClass ); }
			set { buttonCssClass = value; }
		}

		public string ButtonClearCssClass {
			get { return ReadOnly ? buttonClearCssClass : string.Format( "{0} {1}", buttonClearCssClass, Config<CssConstants>.Current.HandCssClass ); }
			set { buttonClearCssClass = value; }
		}

		public string ButtonOverCssClass {
			get { return buttonOverCssClass; }
			set { buttonOverCssClass = value; }
		}

		protected static string ClearMessage {
			get { return string.Empty; }
		}

		public string TimeFormat {
			get;
			set;
		}

		public bool ShowTime {
			get;
			set;
		}

		public string IconPath {
			get { return iconPath; }
			set { iconPath = value; }
		}

		public string OnChange {
			get { return onChange; }
			set { onChange = value; }
		}

		/// <summary>
		/// Both names prefix ClientID. With the default config, ClientID "ctl00_Date" gives the
		/// variable "ctl00_DatedatePickerAssistant", so several date boxes on one page keep
		/// separate assistant objects and script keys.
		/// </summary>
		string DatepickerAssistantScriptName { get { return this.ClientID + Config<InputsConfig>.Current.DatepickerAssistantScriptName; } }
		string DatepickerAssistantName { get { return this.ClientID + Config<InputsConfig>.Current.DatepickerAssistantInstanceName; } }

		public DateTextBox() : base() {
			// TimeFormat starts as DateTextBoxDateFormat and becomes the picker's dateFormat.
			TimeFormat = Config<InputsConfig>.Current.DateTextBoxDateFormat;
		}

		#region Overrides
		protected override void OnInit( System.EventArgs e ) {
			base.OnInit( e );

			RegisterDatepickerAssistantScript();
		}

		protected override void OnPreRender( System.EventArgs e ) {
			base.OnPreRender( e );
			// Read-only boxes get a readonly attribute whose value is its own name and no startup
			// scripts, so no picker is attached.
			if ( ReadOnly ) 
				Attributes[ Config<HtmlConstants>.Current.ReadOnly ] = Config<HtmlConstants>.Current.ReadOnly;
			else RegisterStartUpScripts();
		}
		#endregion
		#region Rendering
		public string RenderClearButton() {
			return RenderClearButton( Config<InputsConfig>.Current.ClearButtonIDPostfix );
		}

		public string RenderClearButton( string id ) {
			StringBuilder markupStringBuilder = new StringBuilder();
			HtmlTextWriter markupWriter = new HtmlTextWriter( new StringWriter( markupStringBuilder ) );

			RenderClearButton( markupWriter, id );

			return markupStringBuilder.ToString();
		}

		public void RenderClearButton( HtmlTextWriter writer ) {
			RenderClearButton( writer, Config<InputsConfig>.Current.ClearButtonIDPostfix );
		}

		/// <summary>
		/// The id is ClientID plus the suffix, e.g. "ctl00_DateClear" by default. A click runs the
		/// assistant's clear(), e.g. "javascript:ctl00_DatedatePickerAssistant.clear();".
		/// </summary>
		public void RenderClearButton( HtmlTextWriter writer, string id ) {
			writer.AddAttribute( "class", ButtonClearCssClass );
			writer.AddAttribute( "type", "button" );
			writer.AddAttribute( "onmouseover", string.Format( Config<JSConstants>.Current.ButtonMouseOverScriptTemplate, buttonOverCssClass ) );
			writer.AddAttribute( "onmouseout", string.Format( Config<JSConstants>.Current.ButtonMouseOutScriptTemplate, buttonOverCssClass ) );
			writer.AddAttribute( "onclick", string.Format( Config<InputsConfig>.Current.DatepickerClearHandlerTemplate, DatepickerAssistantName ) );
			writer.AddAttribute( "id", this.ClientID + id );
			writer.RenderBeginTag( "input" );
			writer.RenderEndTag();
		}
		#endregion
		#region RegisterScripts
		void RegisterDatepickerAssistantScript() {
			// Uses the page's ScriptManager script collection when one exists; otherwise
			// ClientScript loads the file as an embedded resource of this assembly.
			ScriptManager scriptManager = ScriptManager.GetCurrent( Page );
			if ( scriptManager != null )
				scriptManager.Scripts.Add( new ScriptReference( Config<JSConstants>.Current.DatepickerAssistantFileName, typeof( DateTextBox ).Assembly.FullName ) );
			else Page.ClientScript.RegisterClientScriptResource( typeof( DateTextBox ), Config<JSConstants>.Current.DatepickerAssistantFileName );
		}

		void RegisterStartUpScripts() {
			// The assistant instance is registered before the datepicker setup, whose default
			// script refers to {2}.onCloseHandler on that instance.
			RegisterDatepickerAssistantInstanceScript();
			RegisterDatepickerInstanceScript();
		}

		void RegisterDatepickerAssistantInstanceScript() {
			string instanceScript = string.Format( Config<InputsConfig>.Current.DatepickerAssistantScriptTemplate,
							 DatepickerAssistantName,
							 this.ClientID,
							 Config<InputsConfig>.Current.DateInputHintText,
							 Config<InputsConfig>.Current.DefaultDateInputTextStyle,
							 Config<InputsConfig>.Current.HintDateInputTextStyle );
			RegisterStartUpScript( DatepickerAssistantScriptName, instanceScript );
		}

		void RegisterDatepickerInstanceScript() {
			string calendarScript = string.Format( Config<InputsConfig>.Current.CalendarSetupScript, ClientID, TimeFormat, DatepickerAssistantName );
			RegisterStartUpScript( this.ClientID + Config<JSConstants>.Current.Initialization, calendarScript );
		}

		void RegisterStartUpScript( string scriptName, string script ) {
			// Under a ScriptManager the static registration is used, which also works in partial
			// postbacks. Both paths key by control type and script name, so a repeat registration
			// under the same name is skipped.
			if ( ScriptManager.GetCurrent( Page ) != null )
				ScriptManager.RegisterStartupScript( Page, this.GetType(), scriptName, script, true );
			else Page.ClientScript.RegisterStartupScript( this.GetType(), scriptName, script, true );
		} 
		#endregion
	}
}
