/*
 * Check box that renders normally only when it is enabled and its permission reaches the minimal
 * level. Otherwise it writes a hidden input carrying Text under the same id and name, followed by
 * a div with configurable yes/no wording for the checked state. It exposes its Attributes and
 * submit-on-enter flag through IAttributeCollection, so template highlight scripts can be attached
 * to it.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using ACheckBox=norteNia.Controls.Inputs.CheckBox;

namespace Core.Web.Objects.Controls
{
	public class CheckBox : ACheckBox, IAttributeCollection
	{
		private readonly CoreControlTemplate template = new CoreControlTemplate();
		private string positiveStringValue = "yes";
		private string negativeStringValue = "no";

		protected bool HavePermissions
		{
			// Both levels come from the base control, and equal levels count as permitted.
			get { return ControlPermission >= MinimalPermissionLevel; }
		}

		public string PositiveStringValue
		{
			get { return positiveStringValue; }
			set { positiveStringValue = value; }
		}

		public string NegativeStringValue
		{
			get { return negativeStringValue;}
			set { negativeStringValue = value;}
		}

		public override norteNia.Controls.Inputs.Common.IControlTemplate Template
		{
			get { return template; }
		}

		public CoreControlTemplate ExtendedTemplate
		{
			get { return template; }
		}
		public CheckBox()
		{
			CssClass = Config<CssConstants>.Current.AdminCheckBoxClass;
		}
		public override void RenderControl( HtmlTextWriter writer )
		{
			if (Enabled && HavePermissions)
			{
				base.RenderControl( writer );
			}
			else
			{
				// The hidden input keeps ClientID and UniqueID, so it posts under the same name as
				// the normal control, but it posts Text rather than the Checked state.
				writer.AddAttribute( HtmlTextWriterAttribute.Id, ClientID);
				writer.AddAttribute( HtmlTextWriterAttribute.Name, UniqueID);
				writer.AddAttribute( HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute( HtmlTextWriterAttribute.Value, Text);
				writer.RenderBeginTag( HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.AddAttribute( HtmlTextWriterAttribute.Class,Config<CssConstants>.Current.DisabledInputClass);
				writer.RenderBeginTag( HtmlTextWriterTag.Div );
				// Shows PositiveStringValue ("yes" by default) when Checked and
				// NegativeStringValue ("no" by default) otherwise.
				writer.Write( Checked ? PositiveStringValue : NegativeStringValue );
				writer.RenderEndTag();
			}
		}

		#region IAttributeCollection Members

		AttributeCollection IAttributeCollection.Attributes
		{
			get
			{
				return Attributes;
			}
		}

		bool IAttributeCollection.IsSubmitOnEnterKey
		{
			get { return IsSubmitOnEnterKey; }
		}

		#endregion
	}
}
