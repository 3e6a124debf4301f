/*
 * Label that shows a collection of attributes and adds no behaviour of its own.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Attributes;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Controls;
    using norteNia.Core.Config.Constants;

    public class ProductAttributesLabel : CollectionLabel<Attribute> {
        public ProductAttributesLabel() {
        }
    }
}
