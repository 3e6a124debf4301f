/*
 * Sorts business objects in memory by an order expression, comparing only properties that
 * EntityInfo marks as encrypted. Compare hands the current OrderExpression to CompareObjects.
 * CompareObjects either compares one Order's property values directly or walks a composite
 * expression's inner expressions, and the first non-zero result decides.
 */
using System.Collections.Generic;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Orders;
using System;

namespace norteNia.DAL.BusinessObjects
{
    public class BusinessObjectOrderComparer<T> : Comparer<T> where T : class, IBusinessObject, new()
    {
        private IOrderExpression orderExpression; 
        /// <summary>
        /// Settable, so one comparer instance can be reused with a different ordering.
        /// </summary>
        public IOrderExpression OrderExpression
        {
            get { return orderExpression; }
            set { orderExpression = value; }
        }

        #region Constructors
        public BusinessObjectOrderComparer(IOrderExpression orderExpression)
        {
            this.orderExpression = orderExpression;
        }
        #endregion
        
        #region Ovverrided Methods
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public override int Compare(T x, T y)
        {
            return CompareObjects(x, y, OrderExpression);
        }
        #endregion 

        #region Compare Functions
        public int CompareObjects(T x, T y , IOrderExpression order)
        {
            Order fieldOrder = order as Order;
            if (fieldOrder != null)
            {
                // Only encrypted properties are compared here; for any other property this Order
                // yields 0 and never changes the relative order.
                if (EntityInfo<T>.Current.IsPropertyEncrypted(fieldOrder.Property.PropertyName))
                {
                    IComparable valueX = x.GetProperty(fieldOrder.Property.PropertyName) as IComparable;
                    IComparable valueY = y.GetProperty(fieldOrder.Property.PropertyName) as IComparable;
                    // If either value is null or not IComparable, the pair counts as equal for
                    // this key.
                    if (valueX != null && valueY != null)
                    {
                        // Descending swaps the operands: for values 3 and 5, ascending gives a
                        // negative result and descending a positive one.
                        return fieldOrder.IsAscending ? valueX.CompareTo(valueY) : valueY.CompareTo(valueX);
                    }
                }
            }
            else foreach (var innerOrderExpression in order.GetInnerExpressions())
                {
                    // Inner expressions act as successive keys: a later one is consulted only
                    // while every earlier one returned 0.
                    int result = CompareObjects(x, y, innerOrderExpression);
                    if (result != 0)
                    {
                        return result; ;
                    }
                }
            return 0;
        }
        #endregion
    }
}
