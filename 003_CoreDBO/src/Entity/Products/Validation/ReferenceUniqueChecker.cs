/*
 * Decides whether a product Reference is free by counting Product rows whose Reference equals the
 * trimmed value, excluding the product being validated when it already has an ID.
 */
using System;
using norteNia.Validation.Validators;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Entity.Products.Validation
{
	/// <summary>
	/// Checks that a product reference is not used by another product
	/// </summary>
    [Serializable]
	public class ReferenceUniqueChecker : IUniqueChecker
	{
		#region IUniqueChecker Members

		public bool IsUnique(object objectToValidate, object value, string propertyName)
		{
			bool isUnique = true;
			string valueString = value as string;
			// Null or empty values count as unique without any query.
			if (!string.IsNullOrEmpty(valueString))
			{
				ICriterion criterion = Expression.Equal("Reference", valueString.Trim());
				var product = objectToValidate as IProduct;
				if (product != null)
				{
					// Excluding its own ID lets an existing product be saved again with the same
					// reference; a product without an ID is checked against all rows.
					if (product.ProductID.HasValue)
					{
						criterion = Expression.And(criterion, Expression.NotEqual("ProductID", product.ProductID));
					}
				}
				isUnique = Factory<Product>.Current.GetCount(criterion) == 0;
			}
			return isUnique;
		}

		#endregion
	}
}
