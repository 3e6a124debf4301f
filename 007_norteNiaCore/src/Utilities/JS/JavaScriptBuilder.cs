/*
 * Builds JavaScript source text in a StringBuilder, one token or value at a time. The punctuation
 * methods each append a single character. The Append overloads turn values into literals: strings
 * are quoted and escaped, null becomes null, sequences go through JavaScriptArray, anonymous
 * objects go through JavaScriptObject, and registered serializers handle chosen runtime types.
 * Callers control the order of calls, so they must place commas and colons between values
 * themselves. ToJS returns the accumulated text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using norteNia.Core.Extension;
using norteNia.Core.Utilities.JS.Serializers;

namespace norteNia.Core.Utilities.JS {
    public class JavaScriptBuilder : IJavaScriptObject {
        private const char arrayStart = '[';
        private const char arrayEnd   = ']';
        private const char comma      = ',';
        private const char objectStart= '{';
        private const char objectEnd  = '}';
        private const char semi       = ';';
        private const char colon      = ':';
        private const string stringTemplate = "'{0}'";
        private const string jsNull = "null";
        private readonly StringBuilder js;
        /// <summary>
        /// Entries are keyed by exact runtime type, because Append(object) looks up GetType(); a
        /// derived type does not match an entry registered for its base.
        /// </summary>
        private readonly Dictionary<Type, IJavaScriptSerializer> serializers = new Dictionary<Type, IJavaScriptSerializer>();

        public Dictionary<Type, IJavaScriptSerializer> Serializers {
            get {
                return serializers;
            }
        }

        public JavaScriptBuilder() {
            js = new StringBuilder();
            InitializeSerializers();
        }

        public JavaScriptBuilder(int capacity) {
            js = new StringBuilder(capacity);
            InitializeSerializers();
        }

        /// <summary>
        /// Appends into the caller's builder rather than a new one, so any text already there stays
        /// in front and the caller sees every later append.
        /// </summary>
        public JavaScriptBuilder(StringBuilder js) {
            this.js = js;
            InitializeSerializers();
        }

        /// <summary>
        /// Makes text fit inside a single-quoted literal. The backslash is doubled first; doing it
        /// later would also double the backslashes added for quotes and control characters, so a'b
        /// becomes a\'b rather than a\\'b.
        /// </summary>
        public string Escape(string value) {
            if (!string.IsNullOrEmpty(value)) {
                value = value.Replace(@"\", @"\\");
                value = value.Replace(@"'", @"\'");
                value = value.Replace("\r", @"\r");
                value = value.Replace("\n", @"\n");
                value = value.Replace("\t", @"\t");
                // A closing script tag inside a literal would end an HTML script block early;
                // splitting it into two concatenated literals keeps the same string value.
                value = Regex.Replace(value, @"</script>", @"</'+'script>", RegexOptions.IgnoreCase);
            }
            return value.NullSafe();
        }

        public void StartArray() {
            js.Append(arrayStart);
        }

        public void EndArray() {
            js.Append(arrayEnd);
        }

        public void StartObject() {
            js.Append(objectStart);
        }

        public void EndObject() {
            js.Append(objectEnd);
        }

        public void Comma() {
            js.Append(comma);
        }

        public void Semi() {
            js.Append(semi);
        }

        public void Colon() {
            js.Append(colon);
        }

        /// <summary>
        /// Picks the form by checking, in order: IJavaScriptObject, anonymous type, registered
        /// serializer, then plain text. A string or bool passed as object reaches its serializer
        /// here, because the typed overloads only bind when the static type matches.
        /// </summary>
        public JavaScriptBuilder Append(object item) {
            if (item != null) {
                var jsObj = item as IJavaScriptObject;
                if (jsObj != null) {
                    js.Append(jsObj.ToJS());
                } else {
                    Type objType = item.GetType();
                    if (objType.IsAnonymous()) {
                        js.Append(new JavaScriptObject(item).ToJS());
                    } else if (this.Serializers.ContainsKey(objType)) {
                        this.Serializers[objType].Append(this, item);
                    } else {
                        // Double, float and decimal values use the invariant culture, so the
                        // separator is always a dot: 1.5 stays 1.5 even where the current culture
                        // would write 1,5.
                        js.Append(item is double || item is float || item is decimal ? Convert.ToString(item, CultureInfo.InvariantCulture) : item);
                    }
                }
            } else {
                js.Append(jsNull);
            }
            return this;
        }

        /// <summary>
        /// Writes the text as it is, with no quotes or escaping; JavaScriptObject uses this for
        /// property names.
        /// </summary>
        public JavaScriptBuilder AppendText(string value) {
            js.Append(value);
            return this;
        }

        public JavaScriptBuilder Append(string value) {
            if (value != null) {
                js.AppendFormat(stringTemplate, Escape(value));
            } else {
                js.Append(jsNull);
            }
            return this;
        }

        public JavaScriptBuilder Append(bool? value) {
            if (value.HasValue) {
                // ToString on the nullable gives True or False, which is lowered to the JavaScript
                // keywords true and false.
                js.Append(value.ToString().ToLower());
            } else {
                js.Append(jsNull);
            }
            return this;
        }

        public JavaScriptBuilder Append<T>(IEnumerable<T> items) {
            if (items != null) {
                js.Append(new JavaScriptArray<T>(items).ToJS());
            } else {
                js.Append(jsNull);
            }
            return this;
        }

        public JavaScriptBuilder Append<T>(IEnumerable<T> items, Func<T, object> filter) {
            if (items != null) {
                js.Append(new JavaScriptArray<T>(items, filter).ToJS());
            } else {
                js.Append(jsNull);
            }
            return this;
        }

        public string ToJS() {
            return js.ToString();
        }

        public override string ToString() {
            return js.ToString();
        }

        private void InitializeSerializers() {
            this.Serializers[typeof(bool)] = new BoolSerializer();
            this.Serializers[typeof(bool?)] = new BoolSerializer();
            this.Serializers[typeof(string)] = new StringSerializer();
        }
    }
}
