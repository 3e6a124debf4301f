/*
 * Sort orders combine through Add, expose their inner expressions, and turn into SQL from an
 * adapter and mapping.
 */
using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries.Orders
{
    public interface IOrderExpression
    {
        IOrderExpression Add(IOrderExpression order);
        IEnumerable<IOrderExpression> GetInnerExpressions();
        string BuildExpression(ISqlAdapter adapter, IPropertyMapping propertyMapping);
    }
}
