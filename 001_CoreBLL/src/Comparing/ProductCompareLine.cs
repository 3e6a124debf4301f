/*
 * One row of a product comparison: it collects each product's value for a single attribute, keyed
 * by product URL, and tracks whether all the values added so far are equal.
 */
namespace Core.BLL.Comparing {
    using System.Collections.Generic;

    using Core.DBO.Entity.Attributes;

    public class ProductCompareLine {
        private readonly Dictionary<string, AttributeValue> values = new Dictionary<string, AttributeValue>();

        private AttributeValue valueToCompare;
        private bool isIdentical = true;

        public Attribute Attribute { get; set; }

        public Dictionary<string, AttributeValue> Values {
            get { return values; }
        }

        /// <summary>
        /// The first value becomes the baseline. isIdentical turns false at the first later value
        /// that differs and never turns back. A second value for the same URL overwrites the first.
        /// </summary>
        public void AddValue(string url, AttributeValue value) {
            if (valueToCompare == null) {
                valueToCompare = value;
            } else if (isIdentical && valueToCompare.Equals(value) == false) {
                isIdentical = false;
            }

            Values[url] = value;
        }
    }
}
