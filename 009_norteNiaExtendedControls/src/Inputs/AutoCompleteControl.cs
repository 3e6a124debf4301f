/*
 * A web control that pairs a subclass-supplied text input with a hidden preloader image and an
 * empty variants div, then at prerender wires a client script to that input with a handler URL.
 * The handler URL carries the session keys and the service key, so the browser side and the server
 * share the candidate list stored under ItemSessionKey and the criterion stored under
 * ConditionSessionKey. PropertyValue turns the typed text back into an object by matching it
 * against the string form of each item in that session list, and the setter reseeds the list with
 * the assigned object. The control adds itself to Page.Validators in OnInit, removes itself in
 * OnUnload, and validates the resolved value through its template. ServiceUrl and ServiceKey must
 * both be set before prerender, or it throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;

using norteNia.BLL.Web;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using norteNia.Core.Ajax;
using norteNia.Core.Config.Constants;

using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Controls.Inputs.Common;
using norteNia.Controls.Validation;

namespace norteNia.ExtendedControls.Inputs
{
    /// <summary>
    /// Autocomplete control.
    /// </summary>
    public abstract class AutoCompleteControl : BaseControl, 
        IExtendedInput, IValidatorInput, IRichInput, IGroupValidator, IValidator, IAttributeCollection
    {
        #region Private members
        /// <summary>
        /// Created once per instance; Template returns it and Validate runs through it.
        /// </summary>
        private readonly ControlTemplate template = new ControlTemplate();
        /// <summary>
        /// Optional explicit key; when null or empty, ItemSessionKey builds one from ClientID and
        /// ServiceKey.
        /// </summary>
        private string itemSessionKey;
        private string conditionSessionKey;
        private string errorMessage = String.Empty;
        /// <summary>
        /// Backing field for the lazily created input; always read it through Input so CreateInput
        /// runs before first use.
        /// </summary>
        private IExtendedInput input;
        private string inputID = "input";
        private string preloaderAreaID = "autocompletePreloader";
        private string preloaderAreaCssClass = "autocomplete-preloader";
        private string preloaderHint = "Loading...";
        private string variantsCssClass = "autocomplete-variants";
        private string variantsAreaID = "autocompleteVariants";
        private HtmlGenericControl preloaderArea;
        private HtmlGenericControl variantsArea;
        /// <summary>
        /// Last assigned or matched object; the PropertyValue getter falls back to it whenever the
        /// typed text matches nothing, so an earlier value can be returned.
        /// </summary>
        private object propertyValue;
        private int minChar = 3;
        /// <summary>
        /// Read in OnInit to decide whether the input or the preloader div is added first.
        /// </summary>
        private bool renderInputBeforePreloader = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        protected AutoCompleteControl()
        {
            // Starts valid so the page sees this registered validator as passing until validation
            // runs.
            IsValid = true;
        }
        #endregion

        #region Public members

        #region Abstract methods
        /// <summary>
        /// Called at most once per instance, on the first access of Input, and must return the
        /// concrete text input.
        /// </summary>
        public abstract IExtendedInput CreateInput();
        #endregion

        #region Keys

        /// <summary>
        /// Service key.
        /// </summary>
        public string ServiceKey { get; set; }

        /// <summary>
        /// Default session key.
        /// </summary>
        public const string DefaultSessionKey = "ACSessionKey";

        /// <summary>
        /// Item session key
        /// </summary>
        public string ItemSessionKey
        {
            // Example: ClientID "ctl00_city" and ServiceKey "Cities" give
            // "ctl00_cityCitiesACSessionKey", so two services on the same control ID keep separate
            // lists; the same key goes into the handler URL.
            get { return !String.IsNullOrEmpty(itemSessionKey) ? itemSessionKey : (ClientID + ServiceKey + DefaultSessionKey); }
            set { itemSessionKey = value; }
        }

        /// <summary>
        /// Default conditions session key.
        /// </summary>
        public const string DefaultConditionSessionKey = "Condition";

        /// <summary>
        /// Condition session key.
        /// </summary>
        public string ConditionSessionKey
        {
            // The fallback leaves out ServiceKey, e.g. "ctl00_cityCondition", so it depends only
            // on ClientID.
            get { return !String.IsNullOrEmpty(conditionSessionKey) ? conditionSessionKey : (ClientID + DefaultConditionSessionKey); }
            set { conditionSessionKey = value; }
        }
        #endregion

        #region Parameter names

        /// <summary>
        /// Request parameter name.
        /// </summary>
        public static string ParamName = "q";

        /// <summary>
        /// Items session key parameter name.
        /// </summary>
        public static string ItemsSessionKeyParamName = "item";

        /// <summary>
        /// Service key parameter name.
        /// </summary>
        public static string ServiceKeyParamName = "service";

        /// <summary>
        /// Condition session key parameter name.
        /// </summary>
        public static string ConditionSessionKeyParamName = "condition";

        /// <summary>
        /// Property name parameter name.
        /// </summary>
        public static string StringPropertyNameParamName = "propertyName";
        #endregion

        #region Settings

        /// <summary>
        /// Input ID.
        /// </summary>
        public string InputID
        {
            get { return inputID; }
            set { inputID = value; }
        }

        /// <summary>
        /// Preloader image URI.
        /// </summary>
        public string PreloaderImageUri { get; set; }

        /// <summary>
        /// Autocomplete CSS class.
        /// </summary>
        public string PreloaderAreaCssClass
        {
            get { return preloaderAreaCssClass; }
            set { preloaderAreaCssClass = value; }
        }

        /// <summary>
        /// Autocomplete variants CSS class.
        /// </summary>
        public string VariantsCssClass
        {
            get { return variantsCssClass; }
            set { variantsCssClass = value; }
        }

        /// <summary>
        /// Autocomplete ID.
        /// </summary>
        public string PreloaderAreaID
        {
            get { return preloaderAreaID; }
            set { preloaderAreaID = value; }
        }

        /// <summary>
        /// Hint string.
        /// </summary>
        public string PreloaderHint
        {
            get { return preloaderHint; }
            set { preloaderHint = value; }
        }

        /// <summary>
        /// Variants autocomplete ID.
        /// </summary>
        public string VariantsAreaID
        {
            get { return variantsAreaID; }
            set { variantsAreaID = value; }
        }
        #endregion

        #region Derived members

        /// <summary>
        /// Input control.
        /// </summary>
        public IExtendedInput Input
        {
            get
            {
                // Lazy creation lets OnInit, property setters and subclasses all reach the same
                // input whichever touches it first.
                if (input == null)
                {
                    input = CreateInput();
                }
                return input;
            }
        }

        /// <summary>
        /// Service URL.
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// Minimum amount of letters for autocomplete.
        /// </summary>
        public int MinChar
        {
            get { return minChar; }
            set { minChar = value; }
        }

        /// <summary>
        /// Response duration.
        /// </summary>
        public double Duration { get; set; }

        /// <summary>
        /// Condition.
        /// </summary>
        public ICriterion Condition
        {
            // Kept in session rather than view state, so it lasts across requests; the same key is
            // passed to the handler in GetHandlerUrl.
            get { return Session[ConditionSessionKey] as ICriterion; }
            set { Session[ConditionSessionKey] = value; }
        }

        /// <summary>
        /// Configuration.
        /// </summary>
        public AutoCompleteConfig Config
        {
            // Shared configuration that supplies the script file name, the script key template and
            // the startup script template used in OnPreRender.
            get { return Config<AutoCompleteConfig>.Current; }
        }
        #endregion

        #region Settings

        /// <summary>
        /// Flag showing if input control should appear before the preloader.
        /// </summary>
        public bool RenderInputBeforePreloader
        {
            get { return renderInputBeforePreloader; }
            set { renderInputBeforePreloader = value; }
        }

        /// <summary>
        /// Name of the property of the object that should be displayed in the input field.
        /// </summary>
        public string StringPropertyName { get; set; }
        #endregion
        #endregion

        #region Abstract members

        #region IInput Members

        /// <summary>
        /// Template object. Indicates what properties to refresh when CommitUserData/RefreshUserData are called.
        /// </summary>
        public virtual IControlTemplate Template
        {
            get { return template; }
        }

        /// <summary>
        /// Gets or sets property value.
        /// </summary>
        public object PropertyValue
        {
            // Resolution runs on every read: the session list is scanned each time, so callers
            // that read it repeatedly repeat the scan.
            get
            {
                // If there are no any symbols typed in the input return the stored value
                if (Input.PropertyValue == null)
                {
                    // Nothing typed, so the last stored object is returned unchanged, which may be
                    // null.
                    return propertyValue;
                }

                // If we couldn't get items from the session return the stored value
                IList items = Session[ItemSessionKey] as IList;
                // No list in session, e.g. on a fresh session, so the typed text cannot be mapped
                // to an item.
                if (items == null)
                {
                    return propertyValue;
                }

                // Try to find corresponding item in the session
                foreach (object item in items)
                {
                    string itemString = GetStringRepresentation(item);
                    // Exact, case-sensitive match of the typed text against
                    // GetStringRepresentation; with StringPropertyName "Name", typing "Paris"
                    // selects the first item whose Name is "Paris", and a later duplicate is
                    // ignored.
                    if (Input.PropertyValue.ToString().Equals(itemString))
                    {
                        // The match is cached so the next read falls back to it if the text later
                        // stops matching.
                        propertyValue = item;
                        break;
                    }
                }
                return propertyValue;
            }
            set
            {
                // The input text is set to the object's string form so the getter can match it
                // back against the reseeded list.
                propertyValue = value;
                if (propertyValue != null)
                {
                    Input.PropertyValue = GetStringRepresentation(propertyValue);
                }
                else
                {
                    Input.Clear();
                }
                // A one-item list for a value and an empty list for null, never a missing entry,
                // so the getter scans the list and then returns the stored value.
                Session[ItemSessionKey] = propertyValue != null ? new List<object> { propertyValue } : new List<object>();
            }
        }

        /// <summary>
        /// Clears control.
        /// </summary>
        public void Clear()
        {
            // Going through the setter clears the input text and resets the session list as well.
            PropertyValue = null;
        }
        #endregion

        #region IStyleInput Members

        /// <summary>
        /// Gets or sets css class of the text input.
        /// </summary>
        public override string CssClass
        {
            // Reads and writes go to the inner input, not to the wrapper's own style.
            get { return Input.CssClass; }
            set { Input.CssClass = value; }
        }
        #endregion

        #region IValidatorInput Members

        /// <summary>
        /// Gets or sets validation group.
        /// </summary>
        public string ValidationGroup
        {
            get { return Input.ValidationGroup; }
            set { Input.ValidationGroup = value; }
        }

        /// <summary>
        /// Performs validation.
        /// </summary>
        public override void Validate()
        {
            // Validates the resolved object from PropertyValue, not the raw typed text.
            this.Template.Validate(this, PropertyValue);
        }

        /// <summary>
        /// Gets or sets validation error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        #endregion

        #region IVisibilityControl Members

        /// <summary>
        /// Adds control to the container.
        /// </summary>
        public void AddToContainer(Control container)
        {
            container.Controls.Add(this);
        }

        /// <summary>
        /// Get ot set enabled flag
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Input creates the control on first access, so this false branch is reached only
                // if CreateInput returned null.
                bool result = false;
                if (Input != null)
                {
                    result = Input.Enabled;
                }
                return result;
            }
            set
            {
                if (Input != null)
                {
                    Input.Enabled = value;
                }
            }
        }
        #endregion

        #region ISubmittable Members
        public bool IsSubmitOnEnterKey
        {
            // Always false: pressing Enter in this control is reported as not submitting.
            get { return false; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Init event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Child order here is render order; the variants div is always added last.
            if (renderInputBeforePreloader)
            {
                AddInput();
                AddPreloaderArea();
            }
            else
            {
                AddPreloaderArea();
                AddInput();
            }

            AddVariantsArea();
            // Paired with the removal in OnUnload so the page never keeps a validator from a
            // finished request.
            Page.Validators.Add(this);
        }

        /// <summary>
        /// Unload handler.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            Page.Validators.Remove(this);
        }

        /// <summary>
        /// Prerender.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Both values are needed to build the handler URL, so a missing one stops rendering
            // with a CustomException.
            if (String.IsNullOrEmpty(ServiceUrl) || String.IsNullOrEmpty(ServiceKey))
            {
                throw new Core.Logging.CustomException("Please intialize ServiceUrl and ServiceKey properties.");
            }

            // Register JS script
            ScriptManager.GetCurrent(Page).Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config.AutoCompleteScriptFileName));
            // Built here, after all properties are set, so late changes to keys or
            // StringPropertyName are included.
            string serviceUrl = GetHandlerUrl();
            // The key template is formatted with ClientID so each instance registers its own
            // script; the script template takes the input's client ID as {0} and the URL as {1}.
            ClientScriptManager.RegisterStartUpScript(String.Format(Config.ScriptNameTemplate, ClientID),
                String.Format(Config.AutoCompleteScript, Input.ClientID, serviceUrl));
        }

        #region Private members
        private void AddInput()
        {
            // Defaults to "input"; the client script locates the box by Input.ClientID, which is
            // derived from this ID.
            Input.ID = InputID;
            Input.Template.IsForSave = false;
            Input.AddToContainer(this);
        }

        private void AddPreloaderArea()
        {
            // Add div area
            preloaderArea = new HtmlGenericControl("div");
            preloaderArea.ID = PreloaderAreaID;
            preloaderArea.Attributes["class"] = PreloaderAreaCssClass;
            // Starts hidden through an inline style.
            preloaderArea.Style.Add("display", "none");
            Controls.Add(preloaderArea);

            // Add image to the area
            Image image = new Image();
            // No default URI is set, so the image has no source unless PreloaderImageUri is
            // assigned.
            image.ImageUrl = PreloaderImageUri;
            image.AlternateText = PreloaderHint;
            preloaderArea.Controls.Add(image);
        }

        private void AddVariantsArea()
        {
            // Add div area
            variantsArea = new HtmlGenericControl("div");
            variantsArea.ID = VariantsAreaID;
            variantsArea.Attributes["class"] = VariantsCssClass;
            Controls.Add(variantsArea);
        }

        private string GetHandlerUrl()
        {
            StringBuilder queryStringBuilder = new StringBuilder();
            // Example result:
            // "?item=ctl00_cityCitiesACSessionKey&service=Cities&condition=ctl00_cityCondition",
            // plus "&propertyName=Name" when StringPropertyName is set; values are inserted as
            // they are.
            queryStringBuilder.AppendFormat("?{0}={1}", ItemsSessionKeyParamName, ItemSessionKey);
            queryStringBuilder.AppendFormat("&{0}={1}", ServiceKeyParamName, ServiceKey);
            queryStringBuilder.AppendFormat("&{0}={1}", ConditionSessionKeyParamName, ConditionSessionKey);
            if (!String.IsNullOrEmpty(StringPropertyName))
            {
                queryStringBuilder.AppendFormat("&{0}={1}", StringPropertyNameParamName, StringPropertyName);
            }
            // Example: an application path "/app" and ServiceUrl "/ac.ashx" give
            // "/app/ac.ashx?item=…".
            return String.Concat(BaseApplication.ApplicationPath, ServiceUrl, queryStringBuilder);
        }

        /// <summary>
        /// Produces the text used both for display in the input and for matching typed text, so
        /// both uses must agree. Without StringPropertyName, or for a non-IBusinessObject, ToString
        /// is used; a null property value gives an empty string.
        /// </summary>
        private string GetStringRepresentation(object item)
        {
            if (String.IsNullOrEmpty(StringPropertyName))
            {
                return item.ToString();
            }
            else
            {
                IBusinessObject businessObject = item as IBusinessObject;
                if (businessObject == null)
                {
                    return item.ToString();
                }
                object property = businessObject.GetProperty(StringPropertyName);
                if (property == null)
                {
                    return string.Empty;
                }
                return property.ToString();
            }
        }
        #endregion

        #region Explicit members
        /// <summary>
        /// Explicit implementation exposes the base control's Attributes through
        /// IAttributeCollection.
        /// </summary>
        System.Web.UI.AttributeCollection IAttributeCollection.Attributes
        {
            get { return Attributes; }
        }
        #endregion
    }
}
