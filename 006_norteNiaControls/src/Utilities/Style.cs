/*
 * A fluent builder for inline CSS text: each call appends a name-value pair and returns the same
 * instance, and ToString joins the pairs using delimiters from CssConstants.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Utilities
{
    public class Style
    {
        private readonly CssConstants css = Config<CssConstants>.Current;
        /// <summary>
        /// Pairs keep insertion order and duplicates, so adding the same attribute twice emits it
        /// twice.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();

        public Style Add(string attribute, string value)
        {
            attributes.Add(new KeyValuePair<string, string>(attribute, value));
            return this;            
        }

        public Style Border(int weight)
        {
            // The unit from CssConstants is appended to the number, e.g. Border(2) yields 2
            // followed by the Pixels value.
            return Add(css.Border, weight + css.Pixels);
        }

        public Style Clear(string clearType)
        {
            return Add(css.Clear, clearType);
        }

        public Style Height(int height)
        {
            return Add(css.Height, height + css.Pixels);
        }

        public override string ToString()
        {
            StringBuilder style = new StringBuilder();

            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                // The delimiter goes only between pairs, never before the first; with no pairs the
                // result is an empty string.
                if(style.Length > 0)
                {
                    style.Append(css.AttributesDelimeter);
                }

                style.AppendFormat("{0}{1}{2}", attribute.Key, css.AttributeValueDelimeter, attribute.Value);
            }

            return style.ToString();
        }
    }
}
