using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Filters;

using Core.DBO;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls
{
	/// <summary>
	/// This control represents a drop-down list in which are items often used, for example, to construct filters.
	/// </summary>
	/// <typeparam name="MainEntityType">Type of main entities.</typeparam> 
	/// <typeparam name="RelatedEntityType">Type of the related entities.</typeparam>
	/// <typeparam name="BindingEntityType">Type of the binding entities.</typeparam>
	public class ManyToManyFilter<MainEntityType, RelatedEntityType, BindingEntityType> : norteNia.Controls.Filters.ManyToManyFilter<MainEntityType, RelatedEntityType, BindingEntityType>
		where MainEntityType : class, IBusinessObject, new()
		where RelatedEntityType : class, IBusinessObject, new()
		where BindingEntityType : class, IBusinessObject, new()
	{
		public ManyToManyFilter()
			: base()
		{
			// Replaces the base filter's style with the admin drop-down class from configuration.
			CssClass = Config<CssConstants>.Current.AdminFilterDropDownListClass;
		}
	}
}
