/*
 * Holds one static IApplicationConfig shared by every derived type.
 */
using norteNia.Core.Config;

namespace norteNia.DAL.BusinessObjects
{
	public abstract class BaseDao
    {
		public static IApplicationConfig ApplicationConfig
		{
			set; get;
		}
    }
}
