/*
 * Represents one link row in ModuleHelpArticles that ties a HelpArticle to a security Module,
 * declared as a binding between the two by their key paths. Each side is stored through its own
 * foreign key column. Unlike the discount link rows, neither relation carries SaveAction or
 * DeleteAction marks. Its IsDebugObject also carries a RequiredValidator.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Helps
{
    using System;
    using Core.DBO.Entity.Helps;

    

    [Table("ModuleHelpArticles")]
    [BindingEntity("HelpArticle", "Module", "HelpArticle.HelpArticleID" , "Module.ModuleID")]
    public class HelpArticleModule : DBBusinessObject<HelpArticleModule>
    {
        #region Attributes

        private Nullable<Int32> moduleHelpArticleID;
        
        
        private Entity.Security.Module module;
        
        
        private HelpArticle helpArticle;
        
        
        private bool isDebugObject;
        #endregion
        
        #region Properties
        /// <summary>
        /// Key of the link row; its name follows the table name ModuleHelpArticles rather than the
        /// class name, so queries refer to it through PModuleHelpArticleID.
        /// </summary>
        [PrimaryKey]
        [Column]
        [DisplayName("ModuleHelpArticleID")]
        [RequiredValidator]
        public Nullable<Int32> ModuleHelpArticleID
        {
            set { moduleHelpArticleID = value ; }            
            get { return moduleHelpArticleID; }
        }
        
        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID")]
        public Entity.Security.Module Module
        {
            set 
            {
                module = value; 
            }
            get { return module; }
        }
        
        [ManyToOneRelation("HelpArticleID", "HelpArticleID", "HelpArticles", "HelpArticleID")]
        public HelpArticle HelpArticle
        {
            set 
            {
                helpArticle = value; 
            }
            get { return helpArticle; }
        }
        
        [RequiredValidator]
        [DisplayName("IsDebugObject")]
        [Column]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        #endregion
        
        #region Constants
        /// <summary>
        /// PModuleID and PHelpArticleID are the same dotted paths the BindingEntity attribute uses
        /// to match each side.
        /// </summary>
        public const String PModuleHelpArticleID = "ModuleHelpArticleID";
        public const String PModule = "Module";
        public const String PHelpArticle = "HelpArticle";
        public const String PModuleID = "Module.ModuleID";
        public const String PHelpArticleID = "HelpArticle.HelpArticleID";
        public const String PIsDebugObject = "IsDebugObject";
        #endregion
    }
}
