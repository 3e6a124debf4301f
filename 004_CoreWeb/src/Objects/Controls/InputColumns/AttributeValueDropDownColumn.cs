/*
 * Drop-down grid column whose edit input is an AttributeValueDropDownList. Its cells stop being
 * editable while the current Attribute in the global entity storage has no parent attribute.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Attributes;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Controls.InputColumns
{
	public class AttributeValueDropDownColumn : DropDownListColumn
	{
		public Core.DBO.Entity.Attributes.Attribute CurrentAttribute
		{
			get
			{
				if(Global.EntityStorage.GetBean<Core.DBO.Entity.Attributes.Attribute>() != null)
				{
					return Global.EntityStorage.GetBean<Core.DBO.Entity.Attributes.Attribute>().CurrentItem;					
				}
				return null;
			}
		}		

		protected override IValidatorInput CreateInput()
		{
			return new AttributeValueDropDownList();
		}

		public override bool IsEditable( IBusinessObject item )
		{
			bool result = base.IsEditable( item );

			// With no Attribute bean or no current item, the base decision stands. Otherwise an
			// editable row also needs a parent attribute.
			if(result && CurrentAttribute != null)
			{
				result = CurrentAttribute.ParentAttribute != null;
			}
			return result;
		}
	}
}
