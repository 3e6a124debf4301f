/*
 * Lists attribute values, shown by their Value field, that belong to the parent attribute of the
 * attribute currently in entity storage.
 */
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Attributes;

namespace Core.Web.Objects.Controls
{
	public class AttributeValueDropDownList : DropDownList
	{
		#region Properties

		public Attribute CurrentAttribute
		{
			get
			{
				if (Global.EntityStorage.GetBean<Attribute>() != null)
				{
					return Global.EntityStorage.GetBean<Attribute>().CurrentItem;
				}
				else
				{
					return null;
				}
			}
		}

		public override IFactory Factory
		{
			get
			{
				return Factory<AttributeValue>.Current;
			}
		}

		public override string TextField
		{
			get
			{
				return "Value";
			}
		}

		public override ICriterion Condition
		{
			get
			{
				ICriterion condition = base.Condition;
				var attribute = CurrentAttribute;

				// With no current attribute, or no parent attribute, the base condition stays. For
				// example, an attribute whose ParentAttribute has ID 3 lists only values with
				// AttributeID 3.
				if (attribute != null && CurrentAttribute.ParentAttribute != null)
				{
					condition = Expression.Equal("AttributeID", attribute.ParentAttribute.AttributeID);
				}

				return condition;
			}
		}

		#endregion
	}
}
