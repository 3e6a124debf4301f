/*
 * Grid column that writes a product's type name, except when the product attributes site option is
 * off: then every type other than the digital one is shown as the configured delivered-products
 * name. The digital type's name and the option are each read once per column instance, when its
 * fields are initialised, so a later change to the option is not seen by an existing column.
 */
using System;
using System.Web.UI;
using norteNia.Controls.Collections.GridColumns;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.Core;
using Core.DBO.Static;
using Core.DBO.Service.SiteOptions;
using norteNia.DAL.Common;


namespace Core.Web.Admin.Controls.Grids
{
    public class ProductModelTypeGridColumn : GridColumn
    {
        readonly string digitalTypeName = ProductTypeCollection.Instance[(int)ProductTypes.Digital].Name;
        readonly bool productAttributesEnabled = SiteOptionsCollection.Instance.CheckOption(SiteOptions.ProductAttributesEnabled); 

        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            var product = item as Product;
            // Any item that is not a Product, null included, throws instead of rendering.
            if (product == null)
                throw new InvalidOperationException("Please use this column just in a grid view with type parameter equal to Product");

            if (!productAttributesEnabled && !product.ProductType.Name.Equals(digitalTypeName))
            {
                writer.Write(Config<Constants.UI.UI>.Current.DeliveredProductsModelTypeName);
                return;
            }
            writer.Write(product.ProductType.Name);
        }
    }
}
