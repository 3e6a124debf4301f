/*
 * Label that shows a collection of media categories.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Media;
    using Core.Web.Objects.Controls;

    public class MediaFileCategoriesLabel : CollectionLabel<MediaCategory> {
    }
}
