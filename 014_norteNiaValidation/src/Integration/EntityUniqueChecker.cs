using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Validators;

namespace norteNia.Integration.Validation
{
    /// <summary>
    /// Counts the stored entities of the validated entity's type that have the value (text trimmed),
    /// leaving the entity itself out once it is saved. Null or empty values are unique.
    /// </summary>
    [Serializable]
    public class EntityUniqueChecker : IUniqueChecker
    {
        public bool IsUnique(object objectToValidate, object value, string propertyName)
        {
            IBusinessObject entity = objectToValidate as IBusinessObject;
            if (entity == null || value == null || value.ToString().Trim().Length == 0)
            {
                return true;
            }
            ICriterion criterion = Expression.Equal(propertyName, value is string ? value.ToString().Trim() : value);
            if (entity.PrimaryKeyValue.HasValue)
            {
                criterion = Expression.And(criterion, Expression.NotEqual(entity.PropertyMapping.PrimaryKey.PropertyName, entity.PrimaryKeyValue));
            }
            return entity.Factory.GetCount(criterion) == 0;
        }
    }
}
