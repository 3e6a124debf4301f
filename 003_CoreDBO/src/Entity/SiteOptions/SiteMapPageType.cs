/*
 * Defines the sitemap page type entity, which is mapped to the "SitemapPageTypes" table. Its
 * attributes declare the columns, the validation rules and a many-to-one link to a
 * SitemapChangeFrequency row. Loading and saving go through the SitemapPageTypeService singleton,
 * and settings come from the current SiteMapPageTypeConfig. The P-prefixed constants hold property
 * paths as strings, and some of them are also used as display names.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Service.SiteOptions;
using Core.DBO.Config.SiteOptions;
using norteNia.DAL.Enums;
using norteNia.Core.Validation.Regex;
using norteNia.Validation.Attributes;
using norteNia.Core.Security;
namespace Core.DBO.Entity.SiteOptions
{
    [Table(
        "SitemapPageTypes",
        IsDebugable = false,
        EntityTitle = "Sitemap Page Type")]
    public class SiteMapPageType : DBBusinessObject<SiteMapPageType>
    {
        public const string PSitemapPageTypeID = "SitemapPageTypeID";
        public const string PName = "Name";
        /// <summary>
        /// The dotted paths reach through the SitemapChangeFrequency relation to that row's ID and
        /// Name, rather than naming a column on this table.
        /// </summary>
        public const string PSitemapChangeFrequencyID = "SitemapChangeFrequency.SitemapChangeFrequencyID";
        public const string PSitemapChangeFrequencyName = "SitemapChangeFrequency.Name";
        public const string PSitemapChangeFrequency = "SitemapChangeFrequency";
        public const string PPriority = "Priority";
        public const string PFileName = "FileName";
        public const string PMaxRecordsCountPerFile = "MaxRecordsCountPerFile";
        private int? sitemapPageTypeID;
        private string name;
        private SitemapChangeFrequency sitemapChangeFrequency;
        private decimal? priority;
        private string fileName;
        private int? maxRecordsCountPerFile;
        /// <summary>
        /// The key is declared with IsIdentity = false, and RequiredValidator demands a value, so
        /// the ID must be set on the entity before it is saved.
        /// </summary>
        [PrimaryKey(IsIdentity = false)]
        [Column]
        [DisplayName(PSitemapPageTypeID)]
        [RequiredValidator]
        public int? SitemapPageTypeID
        {
            get
            {
                return this.sitemapPageTypeID;
            }
            set
            {
                this.sitemapPageTypeID = value;
            }
        }
        /// <summary>
        /// OrderNumber 1 and 2 rank the required check ahead of the 256-character length check.
        /// </summary>
        [DisplayName(PName)]
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// The relation joins through SitemapChangeFrequencyID to the SitemapChangeFrequencies
        /// table. It is declared with no cascade for save or delete, and it is required like the
        /// scalar fields.
        /// </summary>
        [DisplayName("Change Frequency")]
        [ManyToOneRelation(
            "SitemapChangeFrequencyID", "SitemapChangeFrequencyID", "SitemapChangeFrequencies", "SitemapChangeFrequencyID")]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        [RequiredValidator]
        public SitemapChangeFrequency SitemapChangeFrequency
        {
            get
            {
                return this.sitemapChangeFrequency;
            }
            set
            {
                this.sitemapChangeFrequency = value;
            }
        }
        /// <summary>
        /// Priority is required and capped by MaxValueValidator at 1. No minimum validator is
        /// declared here, unlike MaxRecordsCountPerFile.
        /// </summary>
        [DisplayName(PPriority)]
        [Column]
        [RequiredValidator]
        [MaxValueValidator(1d, true)]
        public decimal? Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                this.priority = value;
            }
        }
        [DisplayName("File Name")]
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        [RegularExpressionValidator(RegexKey = RegexTemplates.TEMPLATE_FILE_NAME)]
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }
        /// <summary>
        /// This is the only optional column, since it has no RequiredValidator. The regex key
        /// permits an ID or null, and a value that is present must be at least 0.
        /// </summary>
        [DisplayName("Maximum Records Count")]
        [Column]
        [RegularExpressionValidator(RegexKey = RegexTemplates.TEMPLATE_ID_OR_NULL)]
        [MinValueValidator(0)]
        public int? MaxRecordsCountPerFile
        {
            get
            {
                return this.maxRecordsCountPerFile;
            }
            set
            {
                this.maxRecordsCountPerFile = value;
            }
        }
        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <value>
        /// The factory.
        /// </value>
        public override Factory<SiteMapPageType> Factory
        {
            get
            {
                // Every factory operation on this entity goes through the shared
                // SitemapPageTypeService.Instance.
                return SitemapPageTypeService.Instance;
            }
        }
        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// string.
        /// </returns>
        public override string ToString()
        {
            // This returns null when Name has not been set.
            return this.Name;
        }
        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <value>
        /// The config.
        /// </value>
        public override norteNia.DAL.BusinessObjects.IBaseEntityConfig Config
        {
            get
            {
                // Entity settings are read from the currently active SiteMapPageTypeConfig.
                return norteNia.Core.Config.Constants.Config<SiteMapPageTypeConfig>.Current;
            }
        }
    }
}
