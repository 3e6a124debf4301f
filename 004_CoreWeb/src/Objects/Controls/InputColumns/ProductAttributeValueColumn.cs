using norteNia.Controls.Inputs;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;

namespace Core.Web.Objects.Controls.InputColumns
{
	/// <summary>
	/// Represents a field view renderer of drop down list which is used for product attribute value.
	/// </summary>
	public class ProductAttributeValueColumn : DropDownListColumn
	{
		public override void InitializeInput(IValidatorInput input, object item)
		{
			base.InitializeInput(input, item);

			if (input is DropDownList)
			{
				DropDownList ddl = (DropDownList)input;
				// Options come from AttributeValue entities, shown and sorted by their Value
				// field.
				ddl.Factory = (IFactory)Factory<AttributeValue>.Current;
				ddl.TextField = "Value";
				ddl.OrderField = "Value";

				// When the item is not a ProductAttribute, no condition is set and values of every
				// attribute are listed.
				ProductAttribute productAttribute = item as ProductAttribute;
				// Restricts the options to values of this product attribute's own attribute.
				if (productAttribute != null)
					ddl.Condition = Expression.Equal("AttributeID", productAttribute.Attribute.AttributeID);
			}
		}
	}
}
