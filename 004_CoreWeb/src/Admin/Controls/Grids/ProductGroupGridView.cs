using System;
using System.Collections.Generic;
using Core.DBO.Entity.Products;
using norteNia.Controls.Collections;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.DBO.Static;
using norteNia.DAL.Common;

namespace Core.Web.Admin.Controls.Grids
{
    /// <summary>
    /// Product grid grouped by a property of each product, which can merge non-digital types.
    /// </summary>
    public class ProductGroupGridView : GroupGridView<Product>
    {
        /// <summary>
        /// Both values are read once when the grid is created, so changes made during the request
        /// are not seen.
        /// </summary>
        readonly string digitalTypeName = ProductTypeCollection.Instance[(int)ProductTypes.Digital].Name;
        readonly bool productAttributesEnabled = SiteOptionsCollection.Instance.CheckOption(SiteOptions.ProductAttributesEnabled); 

        public override KeyValuePair<int?, string> GetGroup(Product item)
        {
            var itemGroup = base.GetGroup(item);
            // An empty group name is replaced first, so the comparisons below never see an empty
            // value.
            if (String.IsNullOrEmpty(itemGroup.Value))
            {
                itemGroup = new KeyValuePair<int?, string>(
                                itemGroup.Key,
                               Config<Constants.UI.UI>.Current.ProductGroupListingUndefinedValue);
            }

            //Modify Items in ProductType grouping when product attributes are disabled as when product model type name is Digital it means that it should be delivered via file. In all the other cases it should be delivered by delivery services
            if (GroupPropertyName.Equals("ProductType.Name") && !productAttributesEnabled && !itemGroup.Value.Equals(digitalTypeName))
            {
                // Only the label changes; the key is kept, so merged types still carry their own
                // keys.
                itemGroup = new KeyValuePair<int?, string>(itemGroup.Key, Config<Constants.UI.UI>.Current.DeliveredProductsModelTypeName);
            }
            return itemGroup;
        }
    }
}
