/*
 * Binds a MediaFile to MediaCategory entities through MediaFileMediaCategory links, using the base
 * editor behavior unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Media;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Binding.MediaFiles
{
    public class MediaFileCategoriesEditor : BindingEditorControl<MediaFile, MediaCategory, MediaFileMediaCategory>
    {
    }
}
