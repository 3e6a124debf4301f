/*
 * Holds the labels for wish list items: product, priority, creation date, comments and the debug
 * flag.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.WishList
{
	/// <summary>
	/// Unlike the other config classes shown, this one has no ConfigProvider attribute, so no XML
	/// path is declared for it.
	/// </summary>
	public class WishItemConfig : norteNia.Core.Config.Constants.Config<WishItemConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public WishItemConfig()
		 {

			 fieldStrings.Add("Product", "Product");
			 fieldStrings.Add("Priority", "Priority");
			 fieldStrings.Add("CreationDate", "Creation Date");
			 fieldStrings.Add("Comments", "Comments");
			 // Also labels the IsDebugObject flag, which the other label maps here leave out.
			 fieldStrings.Add("IsDebugObject", "Is Debug Object");
		}
    }
}
