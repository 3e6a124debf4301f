/*
 * Admin grid of product images that adds the IsMain column to the base grid's selected columns, so
 * each row also carries its IsMain value.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class ProductImageGridView : CoreGridView<ProductImage>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns)
                           {
                               new PropertyColumn("IsMain")
                           };
            }
        }
    }
}
