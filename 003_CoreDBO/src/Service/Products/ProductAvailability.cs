/*
 * Plain data holder for a product's availability: whether stock is limited, a quantity and a stock
 * text.
 */
using System;
namespace Core.DBO.Service.Products
{
    public class ProductAvailability
    {
        public Boolean Limited
        {
            get;
            set;
        }

        public Int32 Quantity
        {
            get;
            set;
        }

        public String Stock
        {
            get;
            set;
        }
    }
}
