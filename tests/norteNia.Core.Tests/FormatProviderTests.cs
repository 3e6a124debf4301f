/*
 * Checks how DefaultFormatProvider reads and writes money amounts in a given culture. Also checks
 * how DecimalValueChecker uses the provider to compare a posted form value with an expected amount
 * and to word its failure message.
 */
using System.Collections.Specialized;
using norteNia.Core.Commands.CheckCommands;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using Xunit;

namespace norteNia.Core.Tests
{
    public class FormatProviderTests
    {
        private class TestCurrency : ICurrencyInfo
        {
            public string CurrencyCode { get { return "GBP"; } }

            /// <summary>
            /// The formatted amount takes the place of {0}, so 12.5 gives £12.50.
            /// </summary>
            public string CurrencyTemplate { get { return "£{0}"; } }
        }

        [Fact]
        public void Money_IsParsedInTheCulture_AndFormattedWithTwoDecimals()
        {
            var provider = new DefaultFormatProvider("en-GB");

            Assert.Equal(1234.5m, provider.ParseMoney("1,234.50"));
            Assert.Null(provider.ParseMoney("twelve"));
            // Exponent notation is not accepted as money, even though it names a number.
            Assert.Null(provider.ParseMoney("1e3"));

            // Rounding is to even; a missing amount shows as zero.
            Assert.Equal("2.34", provider.FormatMoney(2.345m));
            // 2.355 goes up to 2.36 and 2.345 goes down to 2.34; each rounds to the even digit.
            Assert.Equal("2.36", provider.FormatMoney(2.355m));
            Assert.Equal("0.00", provider.FormatMoney(null));
            Assert.Equal("£12.50", provider.FormatMoney(12.5m, new TestCurrency()));

            var german = new DefaultFormatProvider("de-DE");
            Assert.Equal(12.5m, german.ParseMoney("12,50"));
            Assert.Equal("12,50", german.FormatMoney(12.5m));
        }

        [Fact]
        public void DecimalChecker_ComparesThePostedAmount()
        {
            var provider = new DefaultFormatProvider("en-GB");
            var checker = new DecimalValueChecker("amount", "Amount", 10.5m, provider);

            // The posted text is parsed before the comparison, so 10.50 matches 10.5.
            Assert.True(checker.Check(new NameValueCollection { { "amount", "10.50" } }).IsSuccess);

            var wrong = checker.Check(new NameValueCollection { { "amount", "9.99" } });
            Assert.False(wrong.IsSuccess);
            Assert.Equal("Amount \"10.5\" expected but \"9.99\" was found.", wrong.Description);

            var missing = checker.Check(new NameValueCollection());
            // A field missing from the form is reported as null.
            Assert.Equal("Amount \"10.5\" expected but \"null\" was found.", missing.Description);
        }
    }
}
