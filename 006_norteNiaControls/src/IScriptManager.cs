namespace norteNia.Controls {
    /// <summary>
    /// Declares members for registering postback events, handlers and scripts of a control.
    /// </summary>
    public interface IScriptManager
    {  
        /// <summary>
        /// Registers control to appropriate event through the using of asp.net Post Back algorithm.
        /// </summary>
        /// <param name="eventArgs">Predefined event and it's arguments</param>
        void RegisterEvent(string eventArgs);

        /// <summary>
        /// Registers control to appropriate event through the using of asp.net Post Back algorithm.
        /// </summary>
        /// <param name="eventArgs">Predefined event and it's arguments</param>
        /// <param name="registerInCurrentRequest"><c>true</c> if it is need to register event in current request; otherwise <c>false</c>.</param>
        void RegisterEvent(string eventArgs, bool registerInCurrentRequest);

        /// <summary>
        /// Adds a handler for the specified action.
        /// </summary>
        /// <param name="actionPattern">Format pattern which instantiate arguments of events</param>
        /// <param name="handler">Event handling method</param>
        void AddHandler(string actionPattern, PostbackEventHandler handler);

        /// <summary>
        /// lifeCycleEvent picks the stage at which the handler runs. TabItem passes its
        /// TabChangeEvent here.
        /// </summary>
        void AddHandler(string actionPattern, PostbackEventHandler handler, ControlLifeCycleEvents lifeCycleEvent);

        void AddHandler(SuspendedEventHandler handler);

        /// <summary>
        /// Registers a hidden field under the given name with its initial value.
        /// </summary>
        void RegisterHiddenField(string name, string value);

        /// <summary>
        /// scriptName identifies the script. scriptText is the script to run at page start-up.
        /// </summary>
        void RegisterStartUpScript(string scriptName, string scriptText);

        /// <summary>
        /// Gets the postback events string for current page(e.g. __doPostBack function call)
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        /// <returns></returns>
        string GetPostBackEventReference(string eventArgs);

        /// <summary>
        /// Gets the postback events string for current page(e.g. __doPostBack function call)
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        /// <param name="registerInCurrentRequest"><c>true</c> if it is need to register event in current request; otherwise <c>false</c>.</param>
        /// <returns></returns>
        string GetPostBackEventReference(string eventArgs, bool registerInCurrentRequest);

        /// <summary>
        /// Updates control ajax async update pannel.
        /// </summary>
        void Update();
    }
}
