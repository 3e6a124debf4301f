/*
 * Label that shows a collection of content pages.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Content;
    using Core.Web.Objects.Controls;

    public class ContentPagesLabel : CollectionLabel<ContentPage> {
    }
}
