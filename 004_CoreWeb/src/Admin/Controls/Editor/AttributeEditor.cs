/*
 * Declares the controls for editing an attribute's name, description and customer-attribute flag;
 * all behaviour is inherited. Attribute resolves to the entity type, so adding using System would
 * make it ambiguous.
 */
using Core.DBO.Entity.Attributes;

namespace Core.Web.Admin.Controls.Editor
{
	/// <summary>
	/// This class represents webcontrol for attribute editing
	/// </summary>
	public class AttributeEditor : Objects.Controls.BeanEditorControl<Attribute>
	{
		#region Controls
		
		protected norteNia.Controls.CollapsableBox Messages;
		
		protected Core.Web.Objects.Controls.FieldView NameFieldView;
		protected Core.Web.Objects.Controls.TextBox Name;
		
		protected Core.Web.Objects.Controls.FieldView DescriptionFieldView;
		protected Core.Web.Objects.Controls.TextBox Description;

		protected Core.Web.Objects.Controls.FieldView IsCustomerAttributeFieldView;
		protected Core.Web.Objects.Controls.CheckBox IsCustomerAttribute;
		#endregion
	}
}
