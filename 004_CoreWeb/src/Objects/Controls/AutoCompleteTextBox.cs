/*
 * Wraps the library auto-complete control around a plain TextBox input, with a configured CSS
 * class, a fixed service page and a preloader image under the application path. Before rendering
 * it can copy focus and blur highlight scripts from its own template onto the input's attributes.
 */
using System;
using Core.Web.Constants;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;

namespace Core.Web.Objects.Controls
{
	public class AutoCompleteTextBox : AutoCompleteControl
	{
		private bool renderHighlightScript = true;
		private readonly CoreControlTemplate template = new CoreControlTemplate();

		public bool RenderHighlightScript
		{
			get { return renderHighlightScript; }
			set { renderHighlightScript = value; }
		}
		public override norteNia.Controls.Inputs.Common.IControlTemplate Template
		{
			get { return template; }
		}

		public CoreControlTemplate ExtendedTemplate
		{
			get { return template; }
		}

		public AutoCompleteTextBox()
		{
			CssClass = Config<CssConstants>.Current.AdminAutoCompleteTextBoxClass;
		}

		public override IExtendedInput CreateInput()
		{
			return new TextBox();
		}

		protected override void OnInit(EventArgs e)
		{
			// Both values are assigned before base.OnInit runs, so they are already in place
			// during base initialisation.
			ServiceUrl = "AutoComplete.aspx";
			PreloaderImageUri = BaseApplication.ApplicationPath + Config<Images>.Current.AutoCompletePreloaderImageUri;
			base.OnInit(e);
		}

		protected override void OnPreRender( EventArgs e )
		{
			base.OnPreRender( e );
			if ( renderHighlightScript )
			{
				// The cast requires Input to implement IAttributeCollection, and
				// AddHighlightScript writes nothing unless the template's HighlightOnFocus is
				// true.
				ExtendedTemplate.AddHighlightScript( (norteNia.Controls.IAttributeCollection)Input );
			}
		}
	}
}
