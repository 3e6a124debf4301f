namespace norteNia.Core.Config
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Wrapper for Type serializer that stores the assembly qualified name of the Type as a string. 
    /// </summary>
    public class TypeXmlSerializer : IXmlSerializer
    {
        /// <summary>
        /// Serializer used for string serialization.
        /// </summary>
        private readonly XmlSerializer serializer;

        /// <summary>
        /// A string serializer is used, so a Type is written as its assembly-qualified name inside
        /// a &lt;string&gt; element.
        /// </summary>
        public TypeXmlSerializer()
        {
            this.serializer = new XmlSerializer(typeof(string));
        }

        /// <summary>
        /// Serializes the given Type to XML document.
        /// </summary>
        /// <param name="writer">Writer.</param>
        /// <param name="value">Value to serialize.</param>
        public void Serialize(XmlWriter writer, object value)
        {
            // A null or non-Type value is written as an empty string, which Deserialize turns back
            // into null.
            string result = string.Empty;
            Type type = value as Type;

            if (type != null)
            {
                result = type.AssemblyQualifiedName;
            }
            this.serializer.Serialize(writer, result);
        }

        /// <summary>
        /// Deserializes Type from the given XmlReader.
        /// </summary>
        /// <param name="reader">Reader.</param>
        /// <returns>Deserialized Type.</returns>
        public object Deserialize(XmlReader reader)
        {
            string typeString = this.serializer.Deserialize(reader) as string;
            Type result = null;

            if (!string.IsNullOrEmpty(typeString))
            {
                // GetType returns null when the assembly or type cannot be found, so a stale name
                // deserializes silently to null.
                result = Type.GetType(typeString);
            }
            return result;
        }
    }
}
