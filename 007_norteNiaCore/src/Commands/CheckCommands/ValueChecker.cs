/*
 * Base for checks that one entry of a name/value collection holds an expected value. Check reads
 * the entry under key, has the subclass parse it through TryParseValue, and compares the result
 * with Equals. A match gives Success. Anything else gives an Error whose text is built from
 * ErrorMessageTemplate.
 */
using System.Collections.Specialized;
using norteNia.Core.Constants;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;

namespace norteNia.Core.Commands.CheckCommands
{
    public abstract class ValueChecker<T> : IValueChecker
    {
        private readonly string key;
        private readonly string name;
        private readonly T expectedValue;
        /// <summary>
        /// The default template is read from the Messages configuration when the checker is
        /// created, and the setter can replace it.
        /// </summary>
        private string errorMessageTemplate = Config<Messages>.Current.UnexpectedValueMessageTemplate;
        private IObjectFormatter formatProvider;

        public virtual string ErrorMessageTemplate
        {
            get { return errorMessageTemplate; }
            set { errorMessageTemplate = value; }
        }

        public virtual IObjectFormatter FormatProvider
        {
            get { return formatProvider; }
            set { formatProvider = value; }
        }

        protected ValueChecker(string key, string name, T expectedValue, IObjectFormatter formatProvider)
        {
            this.key = key;
            this.name = name;
            this.expectedValue = expectedValue;
            this.formatProvider = formatProvider;
        }

        public CommandResultInfo Check(NameValueCollection values)
        {
            T parsedValue = default(T);

            // A failed parse and a null result both fall through to the error below. For value
            // types the null test passes after any successful parse.
            if (TryParseValue(values[key], ref parsedValue) && parsedValue != null)
            {
                if (parsedValue.Equals(expectedValue))
                    return new CommandResultInfo(CommandResults.Success);
                else
                    return
                        new CommandResultInfo(CommandResults.Error,
                                              string.Format(ErrorMessageTemplate, name, expectedValue, parsedValue));
            }

            // Formatted with the name, the expected value and the literal text "null" in place of
            // the actual value.
            return
                new CommandResultInfo(CommandResults.Error,
                                      string.Format(ErrorMessageTemplate, name, expectedValue, "null"));
        }

        protected abstract bool TryParseValue(string stringValue, ref T result);
    }
}
