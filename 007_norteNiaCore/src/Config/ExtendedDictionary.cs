/*
 * Lets a generic dictionary be read and written by XmlSerializer, with each entry as an item
 * element holding a key element and a value element. ReadXml and WriteXml each pick serializers
 * through GetXmlSerializer: Type keys or values use TypeXmlSerializer, and all others use
 * DefaultSerializerWrapper.
 */
namespace norteNia.Core.Config
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    public class ExtendedDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            IXmlSerializer keySerializer = this.GetXmlSerializer(typeof(TKey));
            IXmlSerializer valueSerializer = this.GetXmlSerializer(typeof(TValue));

            // The empty flag must be captured before Read() moves past the start tag, because an
            // empty dictionary element has no end tag to consume.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
            {
                return;
            }

            // Each pass consumes one whole item, and MoveToContent skips whitespace so the loop
            // next sees another item or the closing tag.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws on a duplicate key, so a repeated key in the XML fails the whole
                // read.
                this.Add(key, value);
                
                reader.ReadEndElement();
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            IXmlSerializer keySerializer = this.GetXmlSerializer(typeof(TKey));
            IXmlSerializer valueSerializer = this.GetXmlSerializer(typeof(TValue));

            // Only the items are written here, because XmlSerializer writes the dictionary's own
            // element around them.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        private IXmlSerializer GetXmlSerializer(Type type)
        {
            IXmlSerializer serializer;
            if (type == typeof(Type))
            {
                serializer = new TypeXmlSerializer();
            }
            else
            {
                serializer = new DefaultSerializerWrapper(type);
            }

            return serializer;
        }
    }
}
