// Stands in for Google's GData Google Base library (Google.GData.GoogleBase), which NuGet does not
// serve: only the members that the project calls. The service sends each entry as Atom XML with
// the Google Base "g:" attributes, as the real client did, but to a local endpoint: the feed
// address is the appSettings value "GoogleBaseFeedUrl", by default http://127.0.0.1:8091/base/feeds/items.
// An insert is a POST to the feed, an update a PUT to the entry's id, a read a GET of it; the
// endpoint answers with the entry it stored, and any failure comes back as GDataRequestException.
namespace Google.GData.GoogleBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;
    using Google.GData.Client;

    public class GBaseUriFactory
    {
        public static readonly GBaseUriFactory Default = new GBaseUriFactory();

        public Uri ItemsFeedUri
        {
            get
            {
                string url = ConfigurationManager.AppSettings["GoogleBaseFeedUrl"];
                return new Uri(string.IsNullOrEmpty(url) ? "http://127.0.0.1:8091/base/feeds/items" : url);
            }
        }
    }

    /// <summary>
    /// A price and its currency, e.g. "12.50 GBP".
    /// </summary>
    public class FloatUnit
    {
        public FloatUnit(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }
    }

    public class GBaseAttribute
    {
        public GBaseAttribute(string name, string type, string content)
        {
            Name = name;
            Type = type;
            Content = content;
        }

        public string Name { get; private set; }

        public string Type { get; private set; }

        public string Content { get; set; }
    }

    /// <summary>
    /// The "g:" attributes of an entry; names compare case-insensitively, "_" as a space (the
    /// element names have "_" for spaces, e.g. "image_link").
    /// </summary>
    public class GBaseAttributes : IEnumerable<GBaseAttribute>
    {
        private readonly List<GBaseAttribute> attributes = new List<GBaseAttribute>();

        public GBaseAttribute GetAttribute(string name)
        {
            return attributes.FirstOrDefault(a => SameName(a.Name, name));
        }

        public void RemoveAll(string name)
        {
            attributes.RemoveAll(a => SameName(a.Name, name));
        }

        private static bool SameName(string name, string other)
        {
            return string.Equals(name.Replace('_', ' '), other.Replace('_', ' '), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A null attribute (as GetAttribute gives on a new entry) is not added.
        /// </summary>
        public void Add(GBaseAttribute attribute)
        {
            if (attribute != null)
            {
                attributes.Add(attribute);
            }
        }

        public void AddUrlAttribute(string name, string url)
        {
            attributes.Add(new GBaseAttribute(name, "url", url));
        }

        public void AddTextAttribute(string name, string text)
        {
            attributes.Add(new GBaseAttribute(name, "text", text));
        }

        public void Clear()
        {
            attributes.Clear();
        }

        public string ItemType
        {
            get { return GetValue("item type"); }
            set { SetValue("item type", "text", value); }
        }

        public FloatUnit Price
        {
            get
            {
                string value = GetValue("price");
                return value == null ? null : new FloatUnit(value);
            }
            set { SetValue("price", "floatUnit", value == null ? null : value.Value); }
        }

        public int Quantity
        {
            get { return int.Parse(GetValue("quantity") ?? "0", CultureInfo.InvariantCulture); }
            set { SetValue("quantity", "int", value.ToString(CultureInfo.InvariantCulture)); }
        }

        private string GetValue(string name)
        {
            GBaseAttribute attribute = GetAttribute(name);
            return attribute == null ? null : attribute.Content;
        }

        private void SetValue(string name, string type, string value)
        {
            RemoveAll(name);
            if (value != null)
            {
                attributes.Add(new GBaseAttribute(name, type, value));
            }
        }

        public IEnumerator<GBaseAttribute> GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GBaseEntry
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        internal static readonly XNamespace G = "http://base.google.com/ns/1.0";

        public GBaseEntry()
        {
            Id = new AtomId();
            Title = new AtomTextConstruct();
            Content = new AtomContent();
            Categories = new AtomCategoryCollection();
            GBaseAttributes = new GBaseAttributes();
        }

        public AtomId Id { get; private set; }

        public AtomTextConstruct Title { get; private set; }

        public AtomContent Content { get; private set; }

        public AtomCategoryCollection Categories { get; private set; }

        public GBaseAttributes GBaseAttributes { get; private set; }

        /// <summary>
        /// The entry as Atom XML; attribute names become element names with "_" for spaces.
        /// </summary>
        internal XElement ToXml()
        {
            XElement entry = new XElement(Atom + "entry",
                new XAttribute(XNamespace.Xmlns + "g", G.NamespaceName));
            if (Id.Uri != null)
            {
                entry.Add(new XElement(Atom + "id", Id.Uri.ToString()));
            }
            entry.Add(new XElement(Atom + "title", new XAttribute("type", "text"), Title.Text));
            entry.Add(new XElement(Atom + "content", new XAttribute("type", "html"), Content.Content));
            foreach (AtomCategory category in Categories)
            {
                entry.Add(new XElement(Atom + "category", new XAttribute("term", category.Term)));
            }
            foreach (GBaseAttribute attribute in GBaseAttributes)
            {
                entry.Add(new XElement(G + attribute.Name.Replace(' ', '_'),
                    new XAttribute("type", attribute.Type ?? "text"), attribute.Content));
            }
            return entry;
        }

        internal static GBaseEntry FromXml(XElement entry)
        {
            GBaseEntry result = new GBaseEntry();
            string id = (string)entry.Element(Atom + "id");
            if (id != null)
            {
                result.Id.Uri = new AtomUri(id);
            }
            result.Title.Text = (string)entry.Element(Atom + "title");
            result.Content.Content = (string)entry.Element(Atom + "content");
            foreach (XElement category in entry.Elements(Atom + "category"))
            {
                result.Categories.Add(new AtomCategory((string)category.Attribute("term")));
            }
            foreach (XElement attribute in entry.Elements().Where(e => e.Name.Namespace == G))
            {
                result.GBaseAttributes.Add(new GBaseAttribute(attribute.Name.LocalName.Replace('_', ' '),
                    (string)attribute.Attribute("type"), attribute.Value));
            }
            return result;
        }
    }

    public class GBaseService
    {
        private readonly string applicationName;
        private readonly string developerKey;
        private ICredentials credentials;

        public GBaseService(string applicationName, string developerKey)
        {
            this.applicationName = applicationName;
            this.developerKey = developerKey;
        }

        /// <summary>
        /// The user name and password become a NetworkCredential that Send attaches to every
        /// request for the HTTP server to check, unlike the GData client, which exchanges them for
        /// a ClientLogin token and sends that token instead.
        /// </summary>
        public void setUserCredentials(string username, string password)
        {
            credentials = new NetworkCredential(username, password);
        }

        public GBaseEntry Insert(Uri feedUri, GBaseEntry entry)
        {
            return Send("POST", feedUri, entry);
        }

        public GBaseEntry Update(GBaseEntry entry)
        {
            return Send("PUT", new Uri(entry.Id.Uri.ToString()), entry);
        }

        public GBaseEntry GetEntry(Uri entryUri)
        {
            return Send("GET", entryUri, null);
        }

        private GBaseEntry Send(string method, Uri uri, GBaseEntry entry)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.UserAgent = applicationName;
            request.Credentials = credentials;
            request.Headers["X-Google-Key"] = "key=" + developerKey;
            try
            {
                if (entry != null)
                {
                    byte[] body = Encoding.UTF8.GetBytes(entry.ToXml().ToString(SaveOptions.DisableFormatting));
                    request.ContentType = "application/atom+xml";
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return GBaseEntry.FromXml(XElement.Parse(reader.ReadToEnd()));
                }
            }
            catch (WebException ex)
            {
                string responseString = null;
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        responseString = reader.ReadToEnd();
                    }
                }
                throw new GDataRequestException("Execution of request failed: " + uri, responseString, ex);
            }
            catch (System.Xml.XmlException ex)
            {
                throw new GDataRequestException("Parsing of the answer failed: " + uri, null, ex);
            }
        }
    }
}
