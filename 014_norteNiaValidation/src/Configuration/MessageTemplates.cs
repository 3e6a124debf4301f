using System;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Validation.Configuration 
{
    /// <summary>
    ///     Represents configuration object holding validation templates messages for generic data types.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/MessageTemplates.xml")]
    public class MessageTemplates : Config<MessageTemplates>
    {
        /// <summary>
        /// Placeholders follow the order set by Validator.GetDefaultErrorMessagesParams; {5} and
        /// above are validator-specific extras.
        /// </summary>
        public String BaseValidatorMessageTemplate = "Property \"{1}\" of type \"{0}\" has incorrect value {2}.";

        /// <summary>
        ///     Message template for <see cref="RequiredValidator" />
        /// </summary>
        public String RequiredValidatorMessageTemplate = "Please enter {5} {3}.";

        /// <summary>
        ///     Message template for <see cref="MinValueValidator" />
        /// </summary>
        public String MinValueValidatorMessageTemplate = "{3} should be not less than {5}.";

        /// <summary>
        ///     Message template for <see cref="MaxValueValidator" />
        /// </summary>
        public String MaxValueValidatorMessageTemplate = "{3} must not exceed {5}.";

        /// <summary>
        ///     Message template for <see cref="StringMinLengthValidator" />
        /// </summary>
        public String StringMinValueValidatorMessageTemplate = "{3} should be not less than {5} symbols.";

        /// <summary>
        ///     Message template for <see cref="StringMaxLengthValidator" />
        /// </summary>
        public String StringMaxValueValidatorMessageTemplate = "{3} must not exceed {5} symbols.";

        /// <summary>
        ///     Message template for <see cref="RangeValueValidator" />
        /// </summary>
        public String RangeValueValidatorMassageTemplate = "{3} should be between {5} and {6}.";

        /// <summary>
        ///     Message template for <see cref="StringRangeLengthValidator" />
        /// </summary>
        public String StringRangeValidatorMessageTemplate = "{3} length should be between {5} and {6} symbols.";

        /// <summary>
        ///     Message template for <see cref="UniqueValidator" />
        /// </summary>
        public String UniqueValidatorMessageTemplate = "Item with entered {3} already exists in the system.";

        /// <summary>
        ///     Message template for <see cref="ConfirmValidator" />
        /// </summary>
        public String ConfirmValidatorMessageTemplate = "The {3} was not correctly confirmed. Please ensure that the {3} and {5} match exactly.";

        /// <summary>
        ///     Message template for <see cref="RegularExpressionValidator" />
        /// </summary>
        public String RegularExpressionValidatorMessageTemplate = "The {3} entered is not in a valid format.";

        /// <summary>
        /// Message template for <see cref="UploadedFileFormatValidator"/>
        /// </summary>
        public String InvalidFileTypeMessageTemplate = "Please select a file of a valid type ({0}).";

        /// <summary>
        /// Message template for file upload confirmation
        /// </summary>
        public String FileUploadSuccessfullMessageTemplate = "File \"{0}\" has been uploaded successfully.";

        /// <summary>
        /// Message template for <see cref="UploadedFileSizeMaxValidator"/>
        /// </summary>
        public String FileUploadMaxSizeMessageTemplate = "File size must not exceed {0} bytes.";

        /// <summary>
        /// Message template for <see cref="CyclicDependencyValidator"/>
        /// </summary>
        public String CyclicDependencyValidatorMessageTemplate = "{5} {3} has cyclic dependency.";


    }
}
