/*
 * Offers the attributes that can still be assigned to the current product. At init, if the entity
 * storage holds a current product, the grid's default condition excludes every attribute already
 * linked to it through a product-attribute subquery. Before rendering, a session flag for changed
 * product attributes triggers one reload and is then cleared.
 */
using System;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Listing
{
    public class ProductAttributesLookupListing : CoreLookupListingControl<Attribute>, IStatelessControl
    {
        protected FilterTextBox SearchBox;

        protected int? CurrentProductID
        {
            get
            {
                int? currentProductID = null;

                if (Global.EntityStorage.GetBean<Product>() != null)
                {
                    Product currentProduct = Global.EntityStorage.GetBean<Product>().CurrentItem;
                    if (currentProduct != null)
                    {
                        currentProductID = currentProduct.ProductID;
                    }
                }

                return currentProductID;
            }
        }

        public void ForceDataBind()
        {
            RetrieveData();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            int? currentProductID = CurrentProductID;
            if (currentProductID != null)
            {
                // The subquery selects Attribute.AttributeID from this product's ProductAttribute
                // rows. For example, a product linked to attributes 3 and 7 yields a list of every
                // attribute except 3 and 7.
                var productsAttributesQuery = new SelectQuery(true);
                productsAttributesQuery.Mapping = EntityInfo<ProductAttribute>.Current;
                productsAttributesQuery.AddColumn("Attribute.AttributeID");
                productsAttributesQuery.Where = Expression.Equal("Product.ProductID", currentProductID);

                DefaultCondition = Expression.NotIn("AttributeID", productsAttributesQuery);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Clearing the flag after reloading means the refresh happens once per change, not on
            // every later request.
            if (Session[Config<SessionKeys>.Current.ProductAttributesChanged] != null)
            {
                RetrieveData();
                Session[Config<SessionKeys>.Current.ProductAttributesChanged] = null;
            }
        }
    }
}
