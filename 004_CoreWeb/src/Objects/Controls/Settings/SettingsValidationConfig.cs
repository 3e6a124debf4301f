/*
 * Defines which validators apply to each global setting and looks them up. SettingValidators is
 * one serializable entry that pairs a setting with its validators. SettingsValidationConfig is a
 * configuration object backed by an XML file; its constructor fills in a built-in list of entries.
 * Because the XML layer cannot store a dictionary, the entries live in a plain array and are
 * folded into a private dictionary by BuildMaps. BuildMaps runs once in the constructor and again
 * after every ConfigReaded event, and GetValidators reads only from that dictionary.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using norteNia.Controls;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Validation.Validators;
using norteNia.Core.Validation.Regex;
using norteNia.Core.Constants;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Categories;
using Core.DBO.Service.Regions;
using Core.DBO.Static;

namespace Core.Web.Objects.Controls.Settings
{
    /// <summary>
    /// The parameterless constructor lets the XML serializer create entries; the other constructor
    /// is for code-built defaults.
    /// </summary>
    [Serializable]
    public class SettingValidators
    {
        GlobalSettings settingReference;
        Validator[] validators;

        public GlobalSettings SettingReference
        {
            get { return settingReference; }
            set { settingReference = value; }
        }

        public Validator[] Validators
        {
            get { return validators; }
            set { validators = value; }
        }

        public SettingValidators ()
        {
            
        }

        /// <summary>
        /// Because the parameter is params, a caller passing no validators gets an empty array
        /// rather than null.
        /// </summary>
        public SettingValidators (GlobalSettings settingReference, params Validator[] validators)
        {
            this.settingReference = settingReference;
            this.validators = validators;
        }
    }

    /// <summary>
    /// XmlSerializer can only read and write the concrete validator types listed here. A new
    /// validator type used in the config file must be added to this list.
    /// </summary>
    [XmlInclude(typeof(RequiredValidator))]
    [XmlInclude(typeof(RegularExpressionValidator))]
    [XmlInclude(typeof(StringMaxLengthValidator))]
    [XmlInclude(typeof(MinValueValidator<int>))]
    [XmlInclude(typeof(MaxValueValidator<int>))]
    [ConfigProvider(typeof(XmlConfigProvider), "Config/SettingsValidationConfig.xml")]
    public class SettingsValidationConfig : norteNia.Core.Config.Constants.Config<SettingsValidationConfig>
    {
        /// <summary>
        /// The serialized list of entries. The same setting may appear in more than one entry.
        /// </summary>
        public SettingValidators[] Validators;

        /// <summary>
        /// Maps settings to their validators
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private readonly Dictionary<GlobalSettings, Validator[]> validatorsMap;

        public SettingsValidationConfig ()
        {
            // Built-in entries. Each numeric setting first passes a text pattern and then a range
            // check: DefaultItemsPerPage must be 1 to 100, and each image dimension 16 to 2048.
            this.Validators = new SettingValidators[]
            {
                new SettingValidators (
                    GlobalSettings.AdminEmail,
                    new RequiredValidator (),
                    new StringMaxLengthValidator (500)
                ),

                new SettingValidators (
                    GlobalSettings.CompanyName,
                    new RequiredValidator (),
                    new StringMaxLengthValidator (500)
                ),

                new SettingValidators (
                    GlobalSettings.Logo,
                    new RequiredValidator (),
                    new StringMaxLengthValidator (500)
                ),

                new SettingValidators (
                     GlobalSettings.StoreName,
                     new RequiredValidator (),
                     new StringMaxLengthValidator (500)
                ),

                new SettingValidators (
                    GlobalSettings.SupportEmail,
                    new RequiredValidator (),
                    new StringMaxLengthValidator (500),
                    new RegularExpressionValidator (RegexTemplates.Email)
                ),

                new SettingValidators (
                    GlobalSettings.ContactEmail,
                    new RequiredValidator (),
                    new StringMaxLengthValidator (500),
                    new RegularExpressionValidator (RegexTemplates.Email)
                ),

                new SettingValidators (
                    GlobalSettings.DefaultItemsPerPage,
                    new RequiredValidator (),
                    new RegularExpressionValidator (RegexTemplates.UnlimitedText),
                    new MinValueValidator<int>(1),
                    new MaxValueValidator<int>(100)
                ),

                new SettingValidators (
                    GlobalSettings.ProductImageMaxWidth,
                    new RequiredValidator (),
                    new RegularExpressionValidator (RegexTemplates.UnlimitedText),
                    new MinValueValidator<int> (16),
                    new MaxValueValidator<int>(2048)
                ),
                
                new SettingValidators (
                    GlobalSettings.ProductImageMaxHeight,
                    new RequiredValidator (),
                    new RegularExpressionValidator (RegexTemplates.UnlimitedText),
                    new MinValueValidator<int> (16),
                    new MaxValueValidator<int>(2048)
                ),
                
                new SettingValidators (
                    GlobalSettings.CategoryImageMaxWidth,
                    new RequiredValidator (),
                    new RegularExpressionValidator (RegexTemplates.UnlimitedText),
                    new MinValueValidator<int> (16),
                    new MaxValueValidator<int>(2048)
                ),

                new SettingValidators (
                    GlobalSettings.CategoryImageMaxHeight,
                    new RequiredValidator (),
                    new RegularExpressionValidator (RegexTemplates.UnlimitedText),
                    new MinValueValidator<int> (16),
                    new MaxValueValidator<int>(2048)
                ),

                new SettingValidators (
                   GlobalSettings.CategoryMetaTitle,
                   new RequiredValidator (),
                   new RegularExpressionValidator (RegexTemplates.UnlimitedText)
                ),

                new SettingValidators (
                   GlobalSettings.ProductMetaTitle,
                   new RequiredValidator (),
                   new RegularExpressionValidator (RegexTemplates.UnlimitedText)
                )
            };

            // The dictionary must exist before BuildMaps runs. It is filled right away so that
            // GetValidators works even if ConfigReaded never fires.
            this.validatorsMap = new Dictionary<GlobalSettings, Validator[]>();
            this.BuildMaps();

            // Subscribed after the first build, so every later read of the config refreshes the
            // dictionary from the new Validators array.
            ConfigReaded += SettingsValidationConfig_ConfigReaded ;
        }

        /// <summary>
        /// Handles ConfigReaded event
        /// </summary>
        private void SettingsValidationConfig_ConfigReaded (object sender, EventArgs e)
        {
            BuildMaps() ;
        }

        /// <summary>
        /// Builds maps
        /// </summary>
        public void BuildMaps ()
        {
            // Clearing first means a rebuild replaces the old contents instead of merging the same
            // entries a second time.
            this.validatorsMap.Clear();
            foreach (SettingValidators settingValidators in Validators)
            {
                // When a setting appears more than once, its arrays are combined with
                // ArrayUtility.MergeArrays rather than the later entry replacing the earlier one.
                // For example, two AdminEmail entries holding Required and Regex yield both
                // validators.
                if (this.validatorsMap.ContainsKey(settingValidators.SettingReference))
                {
                    this.validatorsMap[settingValidators.SettingReference] =
                        ArrayUtility.MergeArrays<Validator>(this.validatorsMap[settingValidators.SettingReference], settingValidators.Validators); 
                }
                else
                {
                    // Stores the entry's own array, not a copy.
                    this.validatorsMap[settingValidators.SettingReference] = settingValidators.Validators;
                }
            }
        }

        /// <summary>
        /// Gets validators by setting reference
        /// </summary>
        public Validator[] GetValidators(GlobalSettings settingReference)
        {
            // A setting with no entry gets an empty array instead of null, so callers can loop
            // over the result without checking.
            if (this.validatorsMap.ContainsKey(settingReference))
            {
                return this.validatorsMap[settingReference];
            }
            else
            {
                return (new Validator[] { });
            }

        }
    }
}
