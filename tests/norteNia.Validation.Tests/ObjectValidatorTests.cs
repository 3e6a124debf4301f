/*
 * Tests ObjectValidator<Member> with validators set up from attributes. Member carries one kind of
 * rule on each property, and one property's rule belongs only to the "Grid" rule set.
 * ReflectionPropertyProvider feeds the configurator the public properties of the type. The tests
 * check each property's result in a ValidationResultCollection, the failure messages, the order in
 * which validators on one property run, and how a rule set selects validators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using norteNia.Core.Validation.Regex;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.Validation.Validators;
using Xunit;

namespace norteNia.Validation.Tests
{
    public class ObjectValidatorTests
    {
        /// <summary>
        /// Title has two ordered rules; Notes has none, so it shows how a property without
        /// validators is reported.
        /// </summary>
        public class Member
        {
            [RequiredValidator(OrderNumber = 1)]
            [StringMaxLengthValidator(MaxLength = 10, OrderNumber = 2)]
            public string Title { get; set; }

            [StringRangeLengthValidator(MinLength = 6, MaxLength = 12)]
            public string Login { get; set; }

            [RangeValueValidator(1, 5)]
            public int? Rating { get; set; }

            [RegularExpressionValidator(RegexKey = RegexTemplates.Email)]
            public string Email { get; set; }

            [RequiredValidator(RuleSet = "Grid")]
            public string Code { get; set; }

            public string Notes { get; set; }
        }

        /// <summary>
        /// Plain properties of the type, read by reflection.
        /// </summary>
        private class ReflectionPropertyProvider : IPropertyProvider
        {
            public Dictionary<string, PropertyInfo> GetProperties<T>() where T : class, new()
            {
                return GetProperties(typeof(T));
            }

            public Dictionary<string, PropertyInfo> GetProperties(Type type)
            {
                // ToDictionary throws on a duplicate name, which can happen when a property hides
                // one of the same name in a base type.
                return type.GetProperties().ToDictionary(p => p.Name);
            }

            public T GetPropertyValue<T>(object item, string propertyName)
            {
                // The cast throws if T does not match the property's type, and an unknown name
                // leaves GetProperty returning null.
                return (T) item.GetType().GetProperty(propertyName).GetValue(item, null);
            }
        }

        /// <summary>
        /// Each call builds a fresh validator, so no test depends on validators already set up by
        /// another.
        /// </summary>
        private static ObjectValidator<Member> CreateValidator()
        {
            return new ObjectValidator<Member>(new AttributeValidatorConfigurator(new ReflectionPropertyProvider()));
        }

        private static Member ValidMember()
        {
            // Each value keeps within its rule: "Mr" has 2 of at most 10 symbols, "member1" has 7
            // of the allowed 6 to 12, and 3 lies within 1 to 5.
            return new Member { Title = "Mr", Login = "member1", Rating = 3, Email = "member@example.com", Code = "A1" };
        }

        [Fact]
        public void Validate_ReportsEachBrokenRule()
        {
            // Each value breaks exactly one rule: Title is blank apart from spaces, "abc" has 3
            // symbols where at least 6 are needed, and 7 is above 5.
            var broken = new Member { Title = "  ", Login = "abc", Rating = 7, Email = "not an e-mail" };
            var results = (ValidationResultCollection) CreateValidator().Validate(broken, Validator.DefaultRuleSet);

            Assert.False(results["Title"].IsValid);
            Assert.Contains("Title", results["Title"].ErrorMessage);
            Assert.Equal("Login length should be between 6 and 12 symbols.", results["Login"].ErrorMessage);
            Assert.Equal("Rating should be between 1 and 5.", results["Rating"].ErrorMessage);
            Assert.Equal("The Email entered is not in a valid format.", results["Email"].ErrorMessage);
            // Code is required only in the "Grid" rule set; Notes has no rules.
            Assert.True(results["Code"].IsValid);
            Assert.True(results["Notes"].IsValid);

            // Validators run in OrderNumber order and stop at the first failure: a long title
            // passes the required check and then breaks the length rule.
            var longTitle = ValidMember();
            // The title has 17 symbols, past the limit of 10.
            longTitle.Title = "Lord of the Manor";
            Assert.Equal("Title must not exceed 10 symbols.",
                         CreateValidator().ValidateProperty(longTitle, "Title", longTitle.Title).ErrorMessage);

            // This call passes no rule set; the test expects every result for the valid member to
            // pass.
            var valid = (ValidationResultCollection) CreateValidator().Validate(ValidMember());
            Assert.All(valid.Values, r => Assert.True(r.IsValid));
        }

        [Fact]
        public void RuleSets_SelectTheirOwnValidators()
        {
            var validator = CreateValidator();
            var member = ValidMember();
            member.Code = null;

            Assert.False(((ValidationResultCollection) validator.Validate(member, "Grid"))["Code"].IsValid);
            Assert.True(((ValidationResultCollection) validator.Validate(member, Validator.DefaultRuleSet))["Code"].IsValid);
            // The "Grid" set holds exactly one validator for Code, and the default set holds none.
            Assert.Single(validator.GetValidators("Code", "Grid"));
            Assert.Empty(validator.GetValidators("Code", Validator.DefaultRuleSet));
            // IsRequired reports true for Code even though its required rule sits only in "Grid",
            // so it counts rules from any rule set.
            Assert.True(validator.IsRequired("Code"));
            Assert.False(validator.IsRequired("Notes"));
        }
    }
}
