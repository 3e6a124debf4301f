/*
 * Read-only product contract, since every member has only a getter. ProductID and IncludeVAT are
 * nullable, so implementers may leave them without a value.
 */
using System;

namespace Core.DBO.Entity.Products
{

    public interface IProduct
    {
        Nullable<int> ProductID { get; }
        string Reference { get; }
        string Title { get; }
        string Description { get; }
        string Summary { get; }
        int Quantity { get; }
        decimal Price { get; }
        bool OutOfStock { get; }
        Nullable<bool> IncludeVAT { get; }

        StockPeriod StockPeriod { get;}
        bool ConstantStockLevel { get;}
        bool IsDigital { get;}

        string Url { get; }
        string ImageName { get;}
    }
}
