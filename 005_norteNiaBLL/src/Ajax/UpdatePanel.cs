using System.Web.UI;
using norteNia.Controls;

namespace norteNia.BLL.Ajax
{
    /// <summary>
    /// ASP.NET AJAX update panel that is the script manager of the controls inside it. Events and
    /// handlers are kept by the page (an <see cref="IScriptManager"/>); postbacks are aimed at the
    /// panel, so they refresh it asynchronously, and scripts and hidden fields go through the AJAX
    /// ScriptManager, so they also reach partial updates.
    /// </summary>
    public class UpdatePanel : System.Web.UI.UpdatePanel, IScriptManager, IPostBackEventHandler
    {
        /// <summary>
        /// The page's script manager, which keeps events and handlers.
        /// </summary>
        protected IScriptManager PageScriptManager
        {
            get { return (IScriptManager)Page; }
        }

        public void RegisterEvent(string eventArgs)
        {
            PageScriptManager.RegisterEvent(eventArgs);
        }

        public void RegisterEvent(string eventArgs, bool registerInCurrentRequest)
        {
            PageScriptManager.RegisterEvent(eventArgs, registerInCurrentRequest);
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler)
        {
            PageScriptManager.AddHandler(actionPattern, handler);
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler, ControlLifeCycleEvents lifeCycleEvent)
        {
            PageScriptManager.AddHandler(actionPattern, handler, lifeCycleEvent);
        }

        public void AddHandler(SuspendedEventHandler handler)
        {
            PageScriptManager.AddHandler(handler);
        }

        public void RegisterHiddenField(string name, string value)
        {
            ScriptManager.RegisterHiddenField(this, name, value);
        }

        public void RegisterStartUpScript(string scriptName, string scriptText)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), scriptName, scriptText, true);
        }

        public string GetPostBackEventReference(string eventArgs)
        {
            return GetPostBackEventReference(eventArgs, false);
        }

        public string GetPostBackEventReference(string eventArgs, bool registerInCurrentRequest)
        {
            RegisterEvent(eventArgs, registerInCurrentRequest);
            return Page.ClientScript.GetPostBackEventReference(this, eventArgs);
        }

        /// <summary>
        /// Marks the panel for refreshing. A panel in UpdateMode Always is refreshed on every
        /// asynchronous postback anyway, so nothing is done for it (ASP.NET would throw).
        /// </summary>
        public new void Update()
        {
            if (UpdateMode == UpdatePanelUpdateMode.Conditional)
            {
                base.Update();
            }
        }

        /// <summary>
        /// A postback aimed at the panel is handled by the page's handlers.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            ((IPostBackEventHandler)Page).RaisePostBackEvent(eventArgument);
        }
    }
}
