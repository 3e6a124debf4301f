/*
 * Text box with its own control template. It defaults to the admin text box class and adds or
 * removes the template's highlight script depending on read-only state. When disabled and set to
 * render as a label, it renders a hidden input carrying the text, followed by a div that shows the
 * encoded text styled either as a disabled input or as a hidden row.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.Controls.Inputs.Common;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.Validation;
using Core.DBO;
using Core.DBO.Entity.Security;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;

namespace Core.Web.Objects.Controls
{
	public class TextBox : norteNia.Controls.Inputs.TextBox, norteNia.ExtendedControls.Inputs.IExtendedInput
	{
		#region Params

		private readonly CoreControlTemplate template = new CoreControlTemplate();
		private bool renderLabelWhenDisabled = true;

		#endregion

		#region Constructors

		public TextBox()
		{
			this.CssClass = Config<CssConstants>.Current.AdminTextBoxClass;
		}

		#endregion

		#region Protected Members

		protected bool HavePermissions
		{
			// True when the control's permission is at least the minimal level required.
			get { return ControlPermission >= MinimalPermissionLevel; }
		}

		#endregion

		#region IExtendedInput Members

		public override IControlTemplate Template
		{
			get { return this.template; }
		}

		public CoreControlTemplate ExtendedTemplate
		{
			get { return this.template; }
		}

		public bool RenderLabelWhenDisabled
		{
			get { return this.renderLabelWhenDisabled; }
			set { this.renderLabelWhenDisabled = value; }
		}

		#endregion

		#region Overrides

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			if (!this.ReadOnly)
				ExtendedTemplate.AddHighlightScript(this);
			else
				ExtendedTemplate.RemoveHighlightScript(this);
		}

		#endregion

		public void AddToContainer(Control container)
		{
			container.Controls.Add(this);
		}

		public override void RenderControl(HtmlTextWriter writer)
		{
			// Enabled boxes, and disabled ones not set to render as a label, render normally.
			if (this.Enabled || !RenderLabelWhenDisabled)
				base.RenderControl(writer);
			else
			{
				// The hidden input keeps the control's id and name, so the value still posts back
				// under the control's name.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, this.Text);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				// With no permission and no text the row is hidden; otherwise the text is shown as
				// a disabled input.
				if (!this.HavePermissions && string.IsNullOrEmpty(this.Text))
					writer.AddAttribute(HtmlTextWriterAttribute.Class,
						Config<CssConstants>.Current.HideRowClass);
				else
					writer.AddAttribute(HtmlTextWriterAttribute.Class,
						Config<CssConstants>.Current.DisabledInputClass);

				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.WriteEncodedText(this.Text ?? string.Empty);
				writer.RenderEndTag();
			}
		}
	}
}
