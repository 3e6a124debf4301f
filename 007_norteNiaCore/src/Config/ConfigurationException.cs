namespace norteNia.Core.Config
{ 
    using System;
    using norteNia.Core.Logging;
    
    /// <summary>
    /// Thrown for unknown sections, unloadable type names and unsupported nesting. It carries the
    /// name or path of the offending section.
    /// </summary>
    public sealed class ConfigurationException : CustomException 
    {
        /// <summary>
        /// The name of corrupted section.
        /// </summary>
        private readonly string sectionName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class.
        /// </summary>
        public ConfigurationException() : base()
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class.
        /// </summary>
        /// <param name="message">Human readable description of an error.</param>
        public ConfigurationException(string message) : base(message)
        {          
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class.
        /// </summary>
        /// <param name="message">Human readable description of an error.</param>
        /// <param name="innerException">Saved reference to inner exception.</param>
        public ConfigurationException(string message, Exception innerException) : base(message, innerException)
        {            
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class.
        /// </summary>
        /// <param name="message">Human readable description of an error.</param>
        /// <param name="sectionName">The name of corrupted section.</param>
        public ConfigurationException(string message, string sectionName) : base(message)
        {
            this.sectionName = sectionName;
        }

        /// <summary>
        /// Gets The corresponding section name.
        /// </summary> 
        public string SectionName
        {
            // The null fallback covers callers that pass null as sectionName, so SectionName never
            // returns null.
            get { return this.sectionName ?? string.Empty; } 
        }
    }
}
