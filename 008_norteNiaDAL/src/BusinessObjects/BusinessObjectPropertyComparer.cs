using System;
using System.Collections.Generic;
using log4net;

namespace norteNia.DAL.BusinessObjects
{
    /// <summary>
    /// Purpose: Comparer that compare two <see cref="IBusinessObject"/> by some property 
    /// with using generic types.
    /// </summary>
    /// <typeparam name="TEntity">The type of the entity.</typeparam>
    /// <typeparam name="TProperty">The type of the property.</typeparam>
    public class BusinessObjectPropertyComparer<TEntity, TProperty> : Comparer<TEntity>
        where TEntity : IBusinessObject
        where TProperty : class, IComparable
    {
        private string propertyName;

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessObjectPropertyComparer&lt;TEntity, TProperty&gt;"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public BusinessObjectPropertyComparer(string propertyName)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Compares two entity objects and returns a value 
        /// indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns></returns>
        public override int Compare(TEntity x, TEntity y)
        {
            // With no property name, every pair compares as equal.
            if (string.IsNullOrEmpty(this.propertyName))
            {
                return 0;
            }
            // A value that is not a TProperty becomes null and is ordered like a missing value.
            TProperty xValue = x.GetProperty(this.propertyName) as TProperty;
            TProperty yValue = y.GetProperty(this.propertyName) as TProperty;

            // Nulls sort before non-null values; two nulls are equal.
            if (xValue == null)
            {
                return yValue == null ? 0 : -1;
            }
            // A non-null value against a null y follows TProperty.CompareTo.
            return xValue.CompareTo(yValue);
        }
    }
}
