/*
 * Represents a constant operand in a query expression, used both for SQL and for in-memory
 * evaluation. When building SQL, a non-null value goes through the adapter's GenerateValue with a
 * type chosen by GetValueType, or through the adapter's format provider when escaping is off. A
 * null value renders as the IS and NULL constants. GetValue returns the stored object whatever
 * item is passed.
 */
using System;

using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;

namespace norteNia.DAL.Queries.Expressions
{
    public class Value : ValueableExpression
    {
        private readonly object innerValue;

        public object InnerValue
        {
            get { return innerValue; }
        }

        /// <summary>
        /// A single empty set shared by every instance, because a constant needs no table columns.
        /// </summary>
        private static readonly Set<IColumn> requiredColumns = new Set<IColumn>();

        // True if value needed to be changed according to generated expression
        private readonly bool escape = true;

        public bool Escape
        {
            get { return escape; }
        }

        public string PropertyName { get; set; }

        public Type PropertyType { get; set; }

        public Value(object innerValue)
        {
            this.innerValue = innerValue;
        }

        /// <summary>
        /// Only this constructor can turn escaping off; every other constructor leaves it true.
        /// </summary>
        public Value(object innerValue, bool escape)
        {
            this.innerValue = innerValue;
            this.escape = escape;
        }

        public Value(object innerValue, string propertyName)
        {
            this.innerValue = innerValue;
            PropertyName = propertyName;
        }

        public Value(object innerValue, Type propertyType)
        {
            PropertyType = propertyType;
            this.innerValue = innerValue;
        }

        /// <summary>
        /// Indicates that the value of expression is <code>null</code>.
        /// </summary>
        public override bool IsNull
        {
            get { return InnerValue == null; }
        }

        /// <summary>
        /// Resolves the type in priority order: explicit PropertyType, then the mapped property's
        /// type, then the runtime type, otherwise null. For example, new Value(5, "Age") with a
        /// mapping that declares Age as long reports long, not int.
        /// </summary>
        public Type GetValueType(IPropertyMapping mapping)
        {
            if (PropertyType != null)
            {
                return PropertyType;
            }
            if (!string.IsNullOrEmpty(PropertyName) && mapping.ContainsProperty(PropertyName))
            {
                return mapping[PropertyName].PropertyType;
            }
            if (innerValue != null)
            {
                return innerValue.GetType();
            }
            return null;
        }

        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            if (InnerValue != null)
            {
                if (Escape)
                {
                    return adapter.GenerateValue(InnerValue, GetValueType(mapping), PropertyName, mapping);
                }
                else
                {
                    return adapter.FormatProvider.FormatObject(InnerValue);
                }
            }
            else
            {
                // A null constant renders as the IS and NULL constants joined by a space, not as a
                // bare NULL literal.
                return string.Format("{0} {1}", Config<SqlConstants>.Current.IsOperator, Config<SqlConstants>.Current.NullValue);
            }
        }

        /// <summary>
        /// Gets required columns from table.
        /// </summary>
        /// <returns>Required columns.</returns>
        public override Set<IColumn> GetRequiredColumns()
        {
            return requiredColumns;
        }

        public override string ToString()
        {
            // Uses the global DataBaseFormatProvider instead of an adapter and wraps every value
            // in quotes, numbers included, so this text can differ from BuildExpression output.
            return string.Format("'{0}'", DataBaseFormatProvider.Current.Escape(DataBaseFormatProvider.Current.FormatObject(innerValue)));
        }

        public override object GetValue(IBusinessObject item)
        {
            return InnerValue;
        }
    }
}
