/*
 * Base for admin controls: Master gives the page's master as a BaseMasterPage, and SupportEmail
 * comes from the global settings.
 */
using norteNia.Controls;
using norteNia.BLL.Web;

using Core.DBO.Static;

namespace Core.Web.Objects.Controls
{
    public class CoreBaseControl : BaseControl
    {
        /// <summary>
        /// Null when the page has no master page or its master is not a BaseMasterPage; the Logout
        /// control checks for null before using it.
        /// </summary>
        public BaseMasterPage Master
        {
            get
            {
                return this.Page.Master as BaseMasterPage;
            }
        }

        public override string SupportEmail
        {
            get
            {
                return GlobalSettingsCollection.Instance.SupportEmailValue;
            }
        }
    }
}
