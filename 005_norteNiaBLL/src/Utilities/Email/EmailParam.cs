/*
 * Holds a named email parameter with a string value and a value format. The format defaults to
 * "{0}" unless the three-argument constructor supplies one.
 */
namespace norteNia.BLL.Utilities.Email
{
    /// <summary>
    /// Parameters for email creating
    /// </summary>
    public class EmailParam 
    {
        /// <summary>
        /// Passing null for valueFormat replaces the "{0}" default with null.
        /// </summary>
        public EmailParam(string name, string value, string valueFormat)
        {
            this.name = name;
            this.value = value;
            this.valueFormat = valueFormat;            
        }
    
        /// <summary>
        /// valueFormat keeps its "{0}" default here.
        /// </summary>
        public EmailParam(string name, string value)
        {
            this.name = name;
            this.value = value;            
        }

        /// <summary>
        /// Parameter name
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Parameter value
        /// </summary>
        public virtual string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Value format
        /// </summary>
        public virtual string ValueFormat
        {
            get { return valueFormat; }
            set { valueFormat = value; }
        }

        private string name;
        private string value;
        private string valueFormat = "{0}";
    }
}
