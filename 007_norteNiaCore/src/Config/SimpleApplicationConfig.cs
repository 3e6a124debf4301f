namespace norteNia.Core.Config
{
    using norteNia.Core.Config.Constants;
    
    /// <summary>
    /// Simple application config implementation.
    /// </summary>
    public class SimpleApplicationConfig : IApplicationConfig
    {
        /// <summary>
        /// Debug mode flag.
        /// </summary>
        private bool isDebugMode;

        /// <summary>
        /// Gets or sets debug mode flag.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                return this.isDebugMode;
            }
            set
            {
                this.isDebugMode = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleApplicationConfig"/> class.
        /// </summary>
        /// <param name="isDebugMode">Current application debug mode state.</param>
        public SimpleApplicationConfig(bool isDebugMode)
        {
            // The parameterless constructor chains here with false, so debug mode is off by
            // default.
            this.isDebugMode = isDebugMode;
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleApplicationConfig"/> class.
        /// </summary>
        public SimpleApplicationConfig()
            : this(false)
        {
        }
    }
}
