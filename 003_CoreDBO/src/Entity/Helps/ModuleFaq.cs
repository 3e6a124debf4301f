/*
 * Links a security Module to a Faq as one row of the ModuleFaqs table, which has its own integer
 * key and is marked as not debuggable.
 */
using System;
using norteNia.DAL;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;

namespace Core.DBO.Entity.Helps
{
    [Table("ModuleFaqs", IsDebugable = false)]
    public class ModuleFaq : DBBusinessObject<ModuleFaq>
    {
        public const string PModuleFaqID = "ModuleFaqID";

        /// <summary>
        /// Unlike the key constant, these are dotted paths to the related entities' keys, so
        /// queries can filter by module ID or FAQ ID directly.
        /// </summary>
        public const string PModule = "Module.ModuleID";
        public const string PFaq = "Faq.FaqID";

        private Int32? moduleFaqID = null;
        private Core.DBO.Entity.Security.Module module = null;
        private Faq faq = null;

        [Column]
        [RequiredValidator]
        [PrimaryKey]
        [DisplayName("ModuleFaqID")]
        public Int32? ModuleFaqID
        {
            get { return moduleFaqID; }
            set { this.moduleFaqID = value; }
        }
               
        /// <summary>
        /// Neither saves nor deletes cascade on either relation, so removing this link leaves the
        /// module and the FAQ untouched, and each must be saved on its own.
        /// </summary>
        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID")]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        public Core.DBO.Entity.Security.Module Module
        {
            get { return this.module; }
            set { this.module = value; }
        }

        [ManyToOneRelation("FaqID", "FaqID", "Faqs", "FaqID")]
        [DeleteAction(CascadeTypes.None)]
        [SaveAction(CascadeTypes.None)]
        public Faq Faq
        {
            get { return this.faq; }
            set { this.faq = value; }
        }
    }
}
