/*
 * Admin grid of a product's attributes that also selects each row's attribute id. It binds each
 * item passed to SetExtendedValues to the product held in entity storage. After every successful
 * save, single delete or bulk delete it sets the ProductAttributesChanged flag in session state.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.Grids
{
    public class ProductAttributeGridView : CoreGridView<ProductAttribute>
    {
        /// <summary>
        /// Null when no Product bean is registered or it has no current item, and SetExtendedValues
        /// then sets the item's Product to null.
        /// </summary>
        protected Product CurrentProduct
        {
            get
            {
                Product product = null;
                if(Global.EntityStorage.GetBean<Product>() != null)
                {
                    product = Global.EntityStorage.GetBean<Product>().CurrentItem;
                }
                return product;
            }
        }

        public override void SetExtendedValues(ProductAttribute item)
        {
            base.SetExtendedValues(item);
            item.Product = CurrentProduct;
        }

        public override CommandResultInfo Save(int? id)
        {
            var result = base.Save(id);
            if (result.IsSuccess)
            {
                // Set only on success and never cleared here, so a failed save leaves any earlier
                // flag as it was.
                Session[Config<SessionKeys>.Current.ProductAttributesChanged] = true;
            }
            return result;
        }

        public override CommandResultInfo Delete(int? id)
        {
            var result = base.Delete(id);
            if (result.IsSuccess)
            {
                Session[Config<SessionKeys>.Current.ProductAttributesChanged] = true;
            }
            return result;
        }

        public override CommandResultInfo DeleteSelectedItems()
        {
            var result = base.DeleteSelectedItems();
            if (result.IsSuccess)
            {
                Session[Config<SessionKeys>.Current.ProductAttributesChanged] = true;
            }
            return result;
        }

        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns) {
                    new PropertyColumn("Attribute.AttributeID")
                };
            }
        }
    }
}
