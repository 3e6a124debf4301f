namespace norteNia.Core.Config
{
    using System.Xml;

    /// <summary>
    /// Writes and reads one value as XML.
    /// </summary>
    public interface IXmlSerializer
    {
        void Serialize(XmlWriter writer, object value);

        object Deserialize(XmlReader reader);
    }
}
