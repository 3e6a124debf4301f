/*
 * Adapts a standard XmlSerializer built for one type to the IXmlSerializer interface, so
 * ExtendedDictionary can handle it and TypeXmlSerializer alike.
 */
namespace norteNia.Core.Config
{
    using System;
    using System.Xml.Serialization;

    public class DefaultSerializerWrapper : IXmlSerializer
    {
        private readonly XmlSerializer serializer;

        public DefaultSerializerWrapper(Type type)
        {
            // One serializer is built per wrapper and reused for every call.
            this.serializer = new XmlSerializer(type);
        }

        public void Serialize(System.Xml.XmlWriter writer, object value)
        {
            this.serializer.Serialize(writer, value);
        }

        public object Deserialize(System.Xml.XmlReader reader)
        {
            return this.serializer.Deserialize(reader);
        }
    }
}
