/*
 * Lists attributes, leaving out the attribute bound as the template's entity so that an attribute
 * is never offered for itself. Without such an entity the base condition applies.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Attributes;

namespace Core.Web.Objects.Controls
{
	public class AttributeDropDownList : DropDownList
	{
		#region Properties

		public override IFactory Factory
		{
			get
			{
				return Factory<Attribute>.Current;
			}
		}

		public override ICriterion Condition
		{
			get
			{
				ICriterion condition;
				Attribute attribute = this.Template.Entity as Attribute;

				if (attribute != null)
				{
					condition = Expression.NotEqual("AttributeID", attribute.AttributeID);
				}
				else
				{
					condition = base.Condition;
				}

				return condition;
			}
		}

		#endregion
	}
}
