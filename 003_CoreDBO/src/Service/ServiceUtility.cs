/*
 * Helpers that turn a sequence of business objects into their integer primary keys. An optional
 * predicate selects which objects to keep.
 */
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Service
{
    public static class ServiceUtility
    {
        public delegate bool EntityValidityEvaluator<T>(T product);

        public static List<int> GetEntityIds<T>(IEnumerable<T> entities) where T : class, IBusinessObject, new()
        {
            return GetEntityIds(entities, null);
        }

        public static List<int> GetEntityIds<T>(IEnumerable<T> entities, EntityValidityEvaluator<T> validityEvaluator) where T : class, IBusinessObject, new()
        {
            List<int> supplierIds = new List<int>();
            foreach (T product in entities)
            {
                // A null evaluator keeps every entity. For keys 4, 7 and 9 and a predicate
                // accepting odd keys, the result is [7, 9], in enumeration order.
                if (validityEvaluator == null || validityEvaluator(product))
                {
                    // PrimaryKeyValue.Value is read without a check, so each kept entity is
                    // expected to already have a key.
                    supplierIds.Add(product.PrimaryKeyValue.Value);
                }
            }
            return supplierIds;
        }
    }
}
