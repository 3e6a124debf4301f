/*
 * Base admin grid that only adds the support email, read from global settings on each access.
 */
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Static;
namespace Core.Web.Admin.Controls.Grids
{
	public class CoreGridView<T>: DetailsGridView<T> where T:class,IBusinessObject,new()
	{
		public override string SupportEmail
		{
			get
			{
				return GlobalSettingsCollection.Instance.SupportEmailValue;
			}
		}
	}
}
