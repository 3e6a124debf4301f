/*
 * Shows the MediaCategory entities linked to a MediaFile through MediaFileMediaCategory, using the
 * base viewer unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Media;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Controls.Binding.MediaFiles
{
    public class MediaFileCategoriesViewer : BindingViewerControl<MediaFile,MediaCategory,MediaFileMediaCategory>
    {
    }
}
