/*
 * Binds the default items of the product kit held in entity storage to a repeater. CurrentKit
 * finds the kit lazily and caches it for the life of the control.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;

using norteNia.Controls;

using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.ProductKits;

namespace Core.Web.Admin.Controls.Viewer
{
    public class ProductKitItemsViewer : BaseControl
    {
        ProductKit currentKit;

        protected Repeater KitItems;

        public ProductKit CurrentKit
        {
            get
            {
                // A null result is not cached, so storage is queried again on each access until a
                // kit is found.
                if ( currentKit == null )
                {
                    IEntityBean<ProductKit> bean = Global.EntityStorage.GetBean<ProductKit>();
                    if ( bean != null )
                        currentKit = bean.CurrentItem;
                }

                return currentKit;
            }
        }

        public override void DataBind()
        {
            if ( CurrentKit != null )
            {
                // Only the kit's default items come from the service. With no kit, the repeater's
                // source is left untouched before binding.
                KitItems.DataSource = ProductKitItemService.Instance.GetDefaultKitItems(CurrentKit);
            }

            base.DataBind();
        }
    }
}
