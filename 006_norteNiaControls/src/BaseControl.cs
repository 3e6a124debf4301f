/*
 * Serves as the base for the library's user controls, supplying shared configuration snapshots, a
 * script manager, session-backed per-control storage, validation over child validators and
 * pluggable rendering. OnInit walks up the parent chain for an IScriptManager and throws if none
 * is found; assigning the manager flushes postback handlers queued earlier. Session values are
 * keyed by ClientID plus a name. Until OnInit completes they are buffered in a dictionary, which
 * is then copied into the session. OnLoad installs DefaultRenderer when no Renderer is set, and
 * RenderControl hands all output to that renderer when one exists.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.Controls.Renderers;
using norteNia.Controls.Utilities;
using norteNia.Core;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using HtmlConstants=norteNia.Controls.Constants.HtmlConstants;
using CssConstants=norteNia.Controls.Constants.CssConstants;
using Actions=norteNia.Controls.Constants.Actions;
using JSConstants=norteNia.Controls.Constants.JSConstants;
using norteNia.Core.Utilities;
using norteNia.Core.Logging;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Validation=norteNia.Controls.Validation;

namespace norteNia.Controls
{
    public class BaseControl : UserControl
    {
        /// <summary>
        /// Configuration snapshots read once per instance at construction and shared with
        /// subclasses.
        /// </summary>
        protected HtmlConstants html = Config<HtmlConstants>.Current;
        protected CssConstants css = Config<CssConstants>.Current;
        protected JSConstants js = Config<JSConstants>.Current;
        protected Actions actions = Config<Actions>.Current;
        protected norteNia.Core.Constants.Messages messages = Config<norteNia.Core.Constants.Messages>.Current;

        /// <summary>
        /// Handlers added before a script manager is known end up here; the ClientScriptManager
        /// setter hands them all over when one is assigned.
        /// </summary>
        private readonly List<SuspendedEventHandler> handlers = new List<SuspendedEventHandler>();
        /// <summary>
        /// Factories rather than handlers, so ClientID is computed only when a manager is assigned,
        /// by which time the ID and naming container may be set.
        /// </summary>
        private readonly List<Func<SuspendedEventHandler>> pendingHandlers = new List<Func<SuspendedEventHandler>>();
        /// <summary>
        /// Null until Validate runs or IsValid is assigned; IsValid triggers Validate on its first
        /// read.
        /// </summary>
        private bool? isValid = null;
        /// <summary>
        /// Form field names registered through AddControlStateField and echoed back as hidden
        /// fields in OnLoad.
        /// </summary>
        private readonly List<string> controlStateFields = new List<string>();
        /// <summary>
        /// Values saved before OnInit finishes, keyed by name alone; ClientID is prefixed when they
        /// are copied to the session.
        /// </summary>
        private readonly Dictionary<string, object> suspendedItems = new Dictionary<string, object>();
        /// <summary>
        /// Resolved from the IoC container when the control is constructed.
        /// </summary>
        private readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();
        private readonly CurrencyHelper currencyHelper = new CurrencyHelper();       
        /// <summary>
        /// Set at the end of OnInit; it switches the session helpers from the buffer to the
        /// session.
        /// </summary>
        private bool initialized;

        #region Properties

        private IScriptManager clientScriptManager;

        public IScriptManager ClientScriptManager
        {
            get { return clientScriptManager; }
            set
            {
                // Pending factories run first and their handlers join the stored list, then every
                // stored handler is added to the new manager. The stored list is kept, so each
                // later assignment passes the full list to the manager being assigned.
                clientScriptManager = value;
                if (clientScriptManager != null)
                {
                    foreach (Func<SuspendedEventHandler> pending in pendingHandlers)
                    {
                        handlers.Add(pending());
                    }
                    pendingHandlers.Clear();
                    foreach (SuspendedEventHandler handler in handlers)
                    {
                        clientScriptManager.AddHandler(handler);
                    }
                }
            }
        }       

        public virtual IToolTipProvider ToolTipProvider { get; set; }

        public IScriptResourceManager ResourceManager
        {
            // Null when the page does not implement IScriptResourceManager; AddScriptResource and
            // RegisterScriptResources then return false.
            get { return Page as IScriptResourceManager; }
        }

        public NorteNiaHttpApplication ApplicationInstance 
        {
            get { return HttpContext.Current.ApplicationInstance as NorteNiaHttpApplication; }
        }

        public virtual IControlRenderer Renderer { get; set; }
   
        public virtual IControlRenderer DefaultRenderer
        {
            get { return null; }
        }   

        public virtual bool IsValid
        {
            // Validation runs lazily on the first read; a value assigned through the setter is
            // returned without validating.
            get {
                if (!isValid.HasValue)
                {
                    Validate();    
                }
                return (bool)isValid;
            }
            set { isValid = value; }
        }

        public virtual string CssClass { get; set; }

        public virtual string SupportEmail
        {
            get { return ConfigurationContainer.Current.Mail.SupportEmail; }
        }

        public IObjectFormatter FormatProvider
        {
            get { return formatProvider; }
        }

        public CurrencyHelper Currency
        {
            get { return currencyHelper; }
        }

        public override string ID
        {
            get { return base.ID; }
            set
            {
                // When ClientID was already computed, it is rebuilt so the cached value follows
                // the new ID.
                base.ID = value;
                if (!String.IsNullOrEmpty(clientID))
                {
                    EnsureClientID();
                }
            }
        }

        private string clientID;

        public override string ClientID
        {
            get
            {
                // Computed once and cached; an empty result is recomputed on the next read.
                if (String.IsNullOrEmpty(clientID))
                {
                    EnsureClientID();
                }
                return clientID;
            }
        }

        #endregion
        #region Construction

        protected override void OnInit(EventArgs e)
        {
            FindScriptManager();

            // Reaching here without a manager, after FindScriptManager has searched every
            // ancestor, is an error.
            if (ClientScriptManager == null && ClientScriptManager == null)
            {
                throw new CustomException("Please initialize ClientScriptManager or make sure that Page implement interface norteNia.Controls.IScriptManager.");
            }
            base.OnInit(e);
            // Set before the buffered values are copied, so from here on SaveItem, LoadItem and
            // RemoveItemKey use the session directly.
            initialized = true;
            MoveSuspendedItemsToSession();
        }    
     
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad; subclass Renderer setters bind the default renderer to the
            // control as it is assigned.
            if (Renderer == null && DefaultRenderer != null)
            {
                Renderer = DefaultRenderer;
            }

            foreach (string field in controlStateFields)
            {
                // Only non-empty posted values are registered again, so the field's value is
                // carried into the next response; a missing or empty field is dropped.
                string inputValue = Request.Form[field];
                if (!String.IsNullOrEmpty(inputValue))
                {
                    ClientScriptManager.RegisterHiddenField(field, inputValue);
                }
            }
        }

        #endregion
        #region Methods

        #region Public

        public override void RenderControl(HtmlTextWriter writer)
        {
            // Invisible controls write nothing; a set renderer replaces the default output
            // completely.
            if (Visible)
            {
                if (Renderer != null)
                {
                    Renderer.RenderControl(writer);
                    return;
                }

                base.RenderControl(writer);
            }
        }

        /// <summary>
        /// Validates all the validators in the container.
        /// </summary>
        public virtual void Validate()
        {
            // Starts true; the conditional keeps the current value for a passing validator and
            // forces false for a failing one, so a single failure makes the result false while
            // every validator still runs.
            isValid = true;

            foreach(IValidator validator in PageManager.GetControls<IValidator>(this, typeof(IControlContainer))) 
            {
                validator.Validate();
                isValid &= validator.IsValid ? isValid : false;
            }
        }

        /// <summary>
        /// Validates all validators with the specified group in the container.
        /// </summary>
        /// <param name="validationGroup">Group of validators that should be validated.</param>
        public virtual void Validate(string validationGroup)
        {
            isValid = true;

            foreach(Validation.IGroupValidator validator in PageManager.GetControls<Validation.IGroupValidator>(this, typeof(IControlContainer))) 
            {   
                // Only validators whose ValidationGroup equals the given group run; String.Equals
                // here is ordinal and case-sensitive.
                if(!validationGroup.Equals(validator.ValidationGroup))
                {
                    continue;
                }
                validator.Validate();
                isValid &= validator.IsValid ? isValid : false;
            }
        }

        #region ScriptManager

        protected void FindScriptManager()
        {
            List<BaseControl> controls = new List<BaseControl>();
            // Walks from the direct parent upward and stops at the first ancestor that yields a
            // manager: either a BaseControl that already has one or any control implementing
            // IScriptManager.
            Control parent = Parent;

            while(parent != null && ClientScriptManager == null)
            {
                BaseControl bc = parent as BaseControl;
                if (bc != null)
                {
                    if (bc.ClientScriptManager != null)
                    {
                        ClientScriptManager = bc.ClientScriptManager;
                    }
                    else
                    {
                        // BaseControl ancestors without a manager are remembered and receive the
                        // one found, which also flushes their queued handlers through the setter.
                        controls.Add(bc);
                    }
                }
                if (ClientScriptManager == null)
                {
                    ClientScriptManager = parent as IScriptManager;
                }
                if (ClientScriptManager != null)
                {
                    foreach(BaseControl control in controls)
                    {
                        control.ClientScriptManager = ClientScriptManager;
                    }
                }
                
                parent = parent.Parent;
            }
        }

        public string GetPostBackEventReference(string eventArgs)
        {
            // The event argument is prefixed with ClientID to scope it to this control, and the
            // JavaScript delimiter is appended; RegisterEvent passes its argument unprefixed.
            return this.ClientScriptManager.GetPostBackEventReference(ClientID + eventArgs) + js.JavascriptOperatorDelimiter;
        }

        public string GetPostBackEventReference(string eventArgs, bool registerInCurrentRequest)
        {
            return this.ClientScriptManager.GetPostBackEventReference(ClientID + eventArgs, registerInCurrentRequest) + js.JavascriptOperatorDelimiter;
        }

        public void RegisterEvent(string eventArgs)
        {
            this.ClientScriptManager.RegisterEvent(eventArgs);            
        }
        public void RegisterEvent(string eventArgs, bool registerInCurrentRequest)
        {
            this.ClientScriptManager.RegisterEvent(eventArgs, registerInCurrentRequest);           
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler)
        {
            AddHandler(actionPattern, handler, ControlLifeCycleEvents.Load);
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler, ControlLifeCycleEvents lifeCycleEvent)
        {
            // With a manager, the handler is registered at once under ClientID plus the pattern;
            // otherwise a factory is queued that builds the lowercased key when the manager
            // arrives.
            if (clientScriptManager != null)
            {
                this.ClientScriptManager.AddHandler(ClientID + actionPattern, handler, lifeCycleEvent);
                return;
            }
            pendingHandlers.Add(() => new SuspendedEventHandler((ClientID + actionPattern).ToLower(), lifeCycleEvent, handler));
        }

        #endregion
        #region Script resources

        public bool AddScriptResource(ScriptResource resource)
        {
            if (ResourceManager != null)
            {
                ResourceManager.AddScriptResource(resource);
                return true;
            }
            return false;
        }

        protected bool RegisterScriptResources()
        {
            if(ResourceManager != null)
            {
                ResourceManager.RegisterScriptResources();
                return true;
            }
            return false;
        }

        #endregion
        #region ClientID

        public virtual void EnsureClientID()
        {
            string prefix = string.Empty;
            if (NamingContainer != null)
            {
                string namingContainerID = NamingContainer.ClientID;
                if (!string.IsNullOrEmpty(namingContainerID))
                {
                    // Example: a naming container with ClientID "main", the default '_' separator
                    // and ID "box" give "main_box"; without a container ClientID the result is
                    // just the ID.
                    prefix = namingContainerID + ClientIDSeparator;
                }
            }

            clientID = prefix + ID;
        }

        #endregion
        #region Control state

        public void AddControlStateField(string name)
        {
            controlStateFields.Add(name);
        }

        #endregion
        #region Script startup

        public void RegisterStartUpScript(string scriptName, string scriptText)
        {
            // The script name is prefixed with ClientID so that two instances register separate
            // scripts.
            ClientScriptManager.RegisterStartUpScript(ClientID + scriptName, scriptText);
        }

        #endregion
        #region Session

        public T LoadItem<T>(string name)
        {
            return LoadItem<T>(name, false);
        }

        public T LoadItem<T>(string name, bool allowNull)
        {
            var item = default(T);
            // After init the value comes from the session under ClientID plus name; before init a
            // buffered value wins over the session.
            if(initialized)
            {
                var val = Session[ClientID + name];
                // A null value throws KeyNotFoundException unless allowNull is true;
                // LoadItem<T>(name) disallows null.
                if (val == null && !allowNull)
                {
                    throw new KeyNotFoundException(String.Format("Key with the name {0} not found.", name));
                }
                item = (T)val;
            }
            else
            {
                if(!suspendedItems.ContainsKey(name))
                {
                    var val = Session[ClientID + name];
                    if (val == null && !allowNull)
                    {
                        throw new KeyNotFoundException(String.Format("Key with the name {0} not found.", name));
                    }
                    item = (T)val;
                }
                else
                {
                    item = (T)suspendedItems[name];
                }
            }            
            return item;
        }

        public void SaveItem<T>(string name, T item)
        {
            if(initialized)
            {
                Session[ClientID + name] = item;
            }
            else
            {
                suspendedItems[name] = item;
            }
        }

        public void RemoveItemKey(string name)
        {
            if(initialized)
            {
                // Stores null instead of removing the entry; LoadItem and StateContainsItem treat
                // null as missing.
                Session[ClientID + name] = null;
            }
            else
            {
                suspendedItems.Remove(name);
            }
        }

        public bool StateContainsItem<T>(string name)
        {
            if(initialized)
            {
                return SessionContainsKey<T>(name);
            }
            
            return SuspendedItemsContainKey<T>(name);
        }

        private bool SessionContainsKey<T>(string name)
        {
            object val = Session[ClientID + name];
            // Null and values of another type both count as absent.
            return val != null && val is T;
        }

        private bool SuspendedItemsContainKey<T>(string name)
        {
            return suspendedItems.ContainsKey(name) && suspendedItems[name] is T;
        }

        private void MoveSuspendedItemsToSession()
        {
            foreach (KeyValuePair<string, object> item in suspendedItems)
            {
                // Copies each buffered value to the session under ClientID plus its name; this
                // runs at the end of OnInit.
                Session[ClientID + item.Key] = item.Value;
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
