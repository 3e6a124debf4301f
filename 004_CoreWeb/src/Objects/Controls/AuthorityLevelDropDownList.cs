/*
 * Lists authority levels except the one whose AuthorityLevelID is 1, whatever Condition is set.
 * The factory is fixed to AuthorityLevel.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Security;

namespace Core.Web.Objects.Controls
{
	public class AuthorityLevelDropDownList : DropDownList
	{
		#region Properties

		public override IFactory Factory
		{
			get
			{
				return Factory<AuthorityLevel>.Current;
			}
		}

		public override ICriterion Condition
		{
			get
			{
				return Expression.NotEqual("AuthorityLevelID", 1);
			}
		}

		#endregion
	}
}
