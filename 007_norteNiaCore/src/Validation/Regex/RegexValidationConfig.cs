/*
 * Maps each RegexTemplates key to a regular-expression string held in the Templates dictionary,
 * and GetRegexTemplate looks keys up there. The defaults are built from a few shared pattern
 * constants, so keys that use the same constant stay in step when it changes.
 */
namespace norteNia.Core.Validation.Regex
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Constants.Providers;

    /// <summary>
    /// The regular expression of each RegexTemplates key; the defaults are written to the file on
    /// first use and can be edited there.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Core/RegexValidationConfig.xml")]
    public class RegexValidationConfig : Config<RegexValidationConfig>
    {
        private const string EmailPattern = @"[\w.+'-]+@[\w-]+(\.[\w-]+)+";

        /// <summary>
        /// Allows one optional leading minus and a dot or a comma as the separator: "-3,5" matches,
        /// but "3." and ".5" do not.
        /// </summary>
        private const string DecimalPattern = @"^-?\d+([.,]\d+)?$";

        /// <summary>
        /// Takes no sign and at most two decimals: "12.50" matches, but "12.505" and "-1" do not.
        /// </summary>
        private const string MoneyPattern = @"^\d+([.,]\d{1,2})?$";

        /// <summary>
        /// Digits only, so "0" and "007" pass, as do values too long for an int.
        /// </summary>
        private const string IntegerPattern = @"^\d+$";

        /// <summary>
        /// Number, NumberWOrder and PositiveIntegerNumber share IntegerPattern, Decimal and Float
        /// share DecimalPattern, and Price and MoneyNumeric share MoneyPattern.
        /// </summary>
        public ExtendedDictionary<RegexTemplates, string> Templates = new ExtendedDictionary<RegexTemplates, string>
        {
            { RegexTemplates.Email, "^" + EmailPattern + "$" },
            { RegexTemplates.EmailAddress, "^" + EmailPattern + "$" },
            { RegexTemplates.EmailAddressList, @"^\s*" + EmailPattern + @"(\s*[,;]\s*" + EmailPattern + @")*\s*$" },
            { RegexTemplates.Phone, @"^[\d\s()+\-]{1,30}$" },
            { RegexTemplates.FaxNumber, @"^[\d\s()+\-]{1,30}$" },
            { RegexTemplates.URL, @"^[\w\-]+$" },
            { RegexTemplates.WebSite, @"^(https?://)?[\w\-]+(\.[\w\-]+)+(:\d+)?(/\S*)?$" },
            { RegexTemplates.SEO, @"^[\w\-]+$" },
            { RegexTemplates.Text, @"^[^<>]*$" },
            { RegexTemplates.UnlimitedText, @"^[\s\S]*$" },
            { RegexTemplates.Number, IntegerPattern },
            { RegexTemplates.Numeric, @"^[\d\s]+$" },
            { RegexTemplates.NumberWOrder, IntegerPattern },
            { RegexTemplates.PositiveIntegerNumber, IntegerPattern },
            { RegexTemplates.Decimal, DecimalPattern },
            { RegexTemplates.Float, DecimalPattern },
            { RegexTemplates.Price, MoneyPattern },
            { RegexTemplates.MoneyNumeric, MoneyPattern },
            { RegexTemplates.TEMPLATE_FILE_NAME, @"^[\w\-. ]+$" },
            { RegexTemplates.TEMPLATE_ID_OR_NULL, @"^\d*$" }
        };

        /// <summary>
        /// Null for a key the configuration does not list.
        /// </summary>
        public string GetRegexTemplate(RegexTemplates key)
        {
            string pattern;
            return Templates.TryGetValue(key, out pattern) ? pattern : null;
        }
    }
}
