using norteNia.Controls.Inputs.Common;
using norteNia.Core.Security;
using norteNia.Controls.Validation;
using System.Web.UI;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Inputs
{
    /// <summary>
    /// Represents a custom textbox with validation
    /// </summary>
    public class TextBox : System.Web.UI.WebControls.TextBox, IPermissionControl, IValidatorInput, IRichInput, IGroupValidator, IValidator, IAttributeCollection
    {
        #region Properties
        #region Public

        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
                // A read-only box is excluded from saving, and an editable one is included again.
                Template.IsForSave = !value;
            }
        }

		public virtual IControlTemplate Template
        {
            get { return template; }
        }

        /// <summary>
        /// Represents a textbox value
        /// </summary>
        public virtual object PropertyValue
        {
            get { return Text; }
            set
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // A string value is used as it is; anything else first clears the text.
                    Text = stringValue;
                }
                else
                {
                    Text = string.Empty;
                }

                // When the value is a business object, the text comes from its property named by
                // the template. A null property leaves the text empty.
                if (string.IsNullOrEmpty(Text))
                {
                    IBusinessObject singleEntity = value as IBusinessObject;

                    if (singleEntity != null && 
                        !string.IsNullOrEmpty(Template.PropertyName) &&
                        singleEntity.PropertyMapping.ContainsProperty(Template.PropertyName))
                    {
                        object entityProperty = singleEntity.GetProperty(Template.PropertyName);
                        if (entityProperty != null)
                        {
                            Text = entityProperty.ToString();
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Represents  a method for clearing property value
        /// </summary>
        public void Clear()
        {
            Text = string.Empty;
        }

        /// <summary>
        /// Represents a method for a control validation
        /// </summary>
        public virtual void Validate()
        {
            Template.Validate(this, PropertyValue);
        }

        /// <summary>
        /// Represents a flag of a controll validation
        /// </summary>
        public virtual bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Represents an error message for unvalid control
        /// </summary>
        public virtual string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Represents this controlPermission
        /// </summary>
        public virtual PermissionTypes ControlPermission
        {
            get
            {
                return controlPermision;
            }
            set
            {
                controlPermision = value;
            }
        }

        /// <summary>
        /// Represents a minimal permission that should be applied to control
        /// </summary>
        public virtual PermissionTypes MinimalPermissionLevel
        {
            get
            {
                return minimalPermisionLevel;
            }
            set
            {
                minimalPermisionLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets if SubmitOnEnterKey property
        /// </summary>
        public virtual bool IsSubmitOnEnterKey 
        {
            get
            {
                // Multi-line boxes never submit on Enter, whatever the setting, so Enter can start
                // a new line.
                if (TextMode == System.Web.UI.WebControls.TextBoxMode.MultiLine)
                {
                    return false;
                }
                return isSubmitOnEnterKey;
            }
            set { isSubmitOnEnterKey = value; }
        }
        #endregion
        #region Protected

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            if (Page != null)
            {
                // Registered as a page validator, so Page.Validate includes this box; it is
                // removed again on unload.
                Page.Validators.Add(this);
            }
        }

        protected override void OnUnload(System.EventArgs e)
        {
            if (Page != null)
            {
                this.Page.Validators.Remove(this);
            }
			base.OnUnload(e);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            // The box is disabled when the granted permission is below the minimum. Both default
            // to Write, so it stays enabled unless one of them is changed.
            if (ControlPermission < MinimalPermissionLevel)
            {
                this.Enabled = false;
            }
        }
        #endregion
        #region Private
        /// <summary>
        /// Represents a template for control validation
        /// </summary>
        private readonly ControlTemplate template = new ControlTemplate();

        /// <summary>
        /// Represent a permissions for this control
        /// </summary>
        private PermissionTypes controlPermision = PermissionTypes.Write;

        /// <summary>
        /// Represent a minimal permission that should be applied to control
        /// </summary>
        private PermissionTypes minimalPermisionLevel = PermissionTypes.Write;

        /// <summary>
        /// Represents flag of control validation
        /// </summary>
        private bool isValid = true;

        /// <summary>
        /// Represents an error message
        /// </summary>
        private string errorMessage = string.Empty;

        private bool isSubmitOnEnterKey = true; 

        #endregion
        #endregion

        System.Web.UI.AttributeCollection IAttributeCollection.Attributes
        {
            get
            {
                return Attributes;
            }
        }
    }
}
