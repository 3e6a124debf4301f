/*
 * Maps a row of Modules, with identifiers, title and name, descriptions, an image path and three
 * flags for permission editing, disabling and visibility. The key is marked non-identity and
 * carries RequiredValidator, so an ID has to be present on the object. The explicit IModule
 * members turn the nullable Enabled into a plain bool and give every module the same admin
 * redirect URL. Factory returns the module service and Config the shared module configuration.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.BLL.Security;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation;
using System.Web.UI;
using log4net;
using Core.DBO.Service.Security;
using Core.DBO.Config.Security;


namespace Core.DBO.Entity.Security
{
    [Table("Modules", IsDebugable=false)]
    public class Module : DBBusinessObject<Module>, IModule
    {
        #region Constants
  	 
	    /// <summary>
	    /// Returned by IModule.RedirectUrl for every module; the leading ~ marks an
	    /// application-relative path in ASP.NET.
	    /// </summary>
	    public const string defaultRedirectUrl ="~/admin/Default.aspx";
        public const string PModuleID = "ModuleID";
        public const string PTitle = "Title";
        public const string PName = "Name";
        public const string PIsPermissionsEditable = "IsPermissionsEditable";
        public const string PIsDisablingAvailable = "IsDisablingAvailable";
        public const string PEnabled = "Enabled";
        public const string PDescription = "Description";
        public const string PShortDescription = "ShortDescription";
        public const string PImagePath = "ImagePath";


        #endregion

        #region Variables

        private int? moduleID;
        private string name;
        private string title;
        /// <summary>
        /// Defaults for a new object until assigned: permissions editable, disabling not available,
        /// and enabled.
        /// </summary>
        private bool? isPermissionsEditable = true;
        private bool? isDisablingAvailable = false;
        //Show/hide items
        private bool? enabled = true;
        private string description;
        private string shortDescription;
        private string imagePath;

        #endregion

        [Column]
        [DisplayName("Module ID")]
        [PrimaryKey(IsIdentity = false)]
        [RequiredValidator]
        public int? ModuleID
        {
            get { return moduleID; }
            set { moduleID = value; }
        }

        /// <summary>
        /// Title and Name share the same rules: required is checked first, then a limit of 256
        /// characters.
        /// </summary>
        [Column]
        [DisplayName("Title")]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        [RequiredValidator(OrderNumber = 1)]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [Column]
        [DisplayName("Name")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 256, OrderNumber = 2)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Column]
        [DisplayName("Is Permissions Editable")]
        public bool? IsPermissionsEditable
        {
            get { return isPermissionsEditable; }
            set { isPermissionsEditable = value; }
        }


        [Column]
        [DisplayName("Is Disabling Available")]
        public bool? IsDisablingAvailable
        {
            get { return isDisablingAvailable; }
            set { isDisablingAvailable = value; }
        }


        [Column]
        [DisplayName("Enabled")]

        public bool? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Description and ImagePath allow up to 1000 characters, ShortDescription up to 256.
        /// </summary>
        [Column]
        [StringMaxLengthValidator(MaxLength = 1000)]
        [DisplayName("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [Column]
        [StringMaxLengthValidator(MaxLength = 256)]
        [DisplayName("Short Description")]
        public string ShortDescription
        {
            get { return shortDescription; }
            set { shortDescription = value; }
        }

        public override Factory<Module> Factory
        {
            get { return ModuleService.Instance; }
        }

        [Column]
        [DisplayName("Image Path")]
        [StringMaxLengthValidator(MaxLength=1000)]
        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }



        /// <summary>
        /// Read-only for IModule: a null Enabled counts as disabled, although a new object starts
        /// with true.
        /// </summary>
        bool IModule.Enabled
        {
            get 
            {
                if (Enabled != null)
                    return Enabled.Value;
                else
                    return false;

            }
            
        }

        /// <summary>
        /// Takes nothing from the module's own data and returns defaultRedirectUrl.
        /// </summary>
        string IModule.RedirectUrl
        {
            get{return Module.defaultRedirectUrl;}
        }

        /// <summary>
        /// Shows Title, while AccountTypePermission.ToString shows the module's Name.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
        #region IEntityConfig logic

        public override IBaseEntityConfig Config
        {
            get
            {
                return ModuleConfig.Current;
            }
        }

        #endregion
    }
}
