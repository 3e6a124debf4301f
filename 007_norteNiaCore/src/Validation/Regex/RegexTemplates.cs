/*
 * Each member is a key into RegexValidationConfig.Templates; a member added here without a
 * matching entry there makes GetRegexTemplate return null for it.
 */
namespace norteNia.Core.Validation.Regex
{
    /// <summary>
    /// Keys of the regular expressions that RegexValidationConfig holds.
    /// </summary>
    public enum RegexTemplates
    {
        Email,
        EmailAddress,
        EmailAddressList,
        Phone,
        FaxNumber,
        URL,
        WebSite,
        SEO,
        Text,
        UnlimitedText,
        Number,
        Numeric,
        NumberWOrder,
        PositiveIntegerNumber,
        Decimal,
        Float,
        Price,
        MoneyNumeric,
        TEMPLATE_FILE_NAME,
        TEMPLATE_ID_OR_NULL
    }
}
