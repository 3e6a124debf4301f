using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// PURPOSE: This attribute is sqlized expression for current entity. 
    /// </summary>

    [AttributeUsage (AttributeTargets.Property)]
    public class SqlExpressionAttribute : Attribute
    {
        public string Expression {
            get;
            set;
        }

        public string[] Dependencies {
            get;
            set;
        }

        /// <summary>
        /// Dependencies stays null unless set through the property.
        /// </summary>
        public SqlExpressionAttribute (string expression)
        {
            Expression = expression;
        }
    }
}
