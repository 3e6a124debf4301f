using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using log4net;

namespace norteNia.Controls
{
    /// <summary>
    /// Event handler which is resolved and invoked after user action (e.g. when 'LoginSuccess' is raised, 'LoginSuccess_HandleUrl' is invoked).
    /// </summary>
    public class SuspendedEventHandler
    {
        /// <summary>
        /// Lifecylce event in which event should be called.
        /// </summary>
        private ControlLifeCycleEvents lifyCycleEvent;
        /// <summary>
        /// Action pattern (as argument of <code>__EventTarget</code> parameter on aspx page)
        /// </summary>
        private readonly string actionPattern;
        /// <summary>
        /// Regex object created for the given <code>actionPattern</code>.
        /// </summary>
        private readonly Regex actionRegex;
        /// <summary>
        /// Event handler to be invoked.
        /// </summary>
        private PostbackEventHandler handler;
        /// <summary>
        /// Gets lifecycle event in which event should be called.
        /// </summary>
        public ControlLifeCycleEvents LifyCycleEvent
        {
            get { return lifyCycleEvent; }
            set { lifyCycleEvent = value; }
        }
        /// <summary>
        /// Gets or sets event handler to be invoked.
        /// </summary>
        public PostbackEventHandler Handler
        {
            get { return handler; }
            set { handler = value; }
        }
        /// <summary>
        /// Gets action pattern (as argument of <code>__EventTarget</code> parameter on aspx page)
        /// </summary>
        public string ActionPattern
        {
            get
            {
                return actionPattern;
            }
        }
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="actionPattern">Action pattern to be stored.</param>
        /// <param name="lifyCycleEvent">Lifycyle event in which event should be called.</param>
        /// <param name="handler">Event handler to be invoked.</param>
        public SuspendedEventHandler(string actionPattern, ControlLifeCycleEvents lifyCycleEvent, PostbackEventHandler handler)
        {
            this.actionPattern = actionPattern;
            // Matching ignores case. The pattern is compiled here, so an invalid pattern throws in
            // the constructor rather than at match time.
            actionRegex = new Regex(actionPattern, RegexOptions.IgnoreCase);
            this.lifyCycleEvent = lifyCycleEvent;
            this.handler = handler;
        }
        /// <summary>
        /// Processes request if action pattern matches to value of <code>eventArgs</code>.
        /// </summary>
        /// <param name="eventArgs"><code>__EventTarget</code> form's hidden field value.</param>
        public void ProcessRequest(string eventArgs)
        {
            // The regex is not anchored, so a pattern matches anywhere inside the event target
            // unless the pattern itself uses ^ and $. A null eventArgs throws here.
            Match match = actionRegex.Match(eventArgs);
            if (match != null && match.Success)
            {

                // Every named and numbered group is passed, including group "0" for the whole
                // match. A group that did not take part in the match gets an empty string.
                string[] names = actionRegex.GetGroupNames();
                Dictionary<string, string> groups = new Dictionary<string, string>(names.Length);
                foreach (string name in names)
                {
                    if (!groups.ContainsKey(name))
                    {
                        groups.Add(name, match.Groups[name].Value);
                    }
                }
                // The handler runs before the debug log is written, so an exception in the handler
                // means no log line is written.
                handler(groups);
                {
                    // The message lists the groups as "key = value" pairs joined by commas. The
                    // capacity is only a size estimate, at 200 characters per group.
                    StringBuilder mes = new StringBuilder(groups.Count * 200);
                    foreach (KeyValuePair<string, string> pair in groups)
                    {
                        if (mes.Length == 0)
                        {
                            mes.AppendFormat("{0} = {1}", pair.Key, pair.Value);
                        }
                        else
                        {
                            mes.AppendFormat(", {0} = {1}", pair.Key, pair.Value);
                        }
                    }
                    LogManager.GetLogger("EventHandlers").DebugFormat("Handler has been invoked (eventArgs = {0}, args = [{1}]).", eventArgs, mes);
                }
            }
        }
    }
}
