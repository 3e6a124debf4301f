// Replacement for the Google Base items feed (Google's service is gone), which the GData stand-in
// (stubs/GData, GBaseService) sends Atom entries to. The site hosts it as ~/GoogleBase/items.ashx
// (appSettings GoogleBaseFeedUrl names it): a POST to the feed stores a new entry and gives it an id,
// the address "<feed>?id=<n>"; a PUT to that address replaces the entry, a GET reads it. Each answer
// is the stored entry. An entry without a title or a description is refused (400), as is an unknown
// id (404). The entries are kept as an Atom feed in App_Data/GoogleBase.xml. Credentials and the
// developer key are not checked.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml.Linq;

namespace GoogleBase.Stub
{
    public class Items : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            string answer;
            context.Response.StatusCode = (int)new ItemStore(context.Server.MapPath("~/App_Data/GoogleBase.xml"))
                .Answer(context.Request.HttpMethod, context.Request.Url, body, out answer);
            context.Response.ContentType = "application/atom+xml; charset=utf-8";
            context.Response.Write(answer);
        }
    }

    /// <summary>
    /// The stored entries, in an Atom feed file.
    /// </summary>
    public class ItemStore
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly object syncRoot = new object();
        private readonly string file;

        public ItemStore(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// Answers a request to the feed (url without id) or to an entry (url with "id").
        /// </summary>
        public HttpStatusCode Answer(string method, Uri url, string body, out string answer)
        {
            lock (syncRoot)
            {
                XDocument feed = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement(Atom + "feed"));
                string id = HttpUtility.ParseQueryString(url.Query)["id"];
                XElement stored = feed.Root.Elements(Atom + "entry")
                    .FirstOrDefault(e => id != null && (string)e.Element(Atom + "id") == EntryId(url, id));
                answer = string.Empty;

                if (method == "GET" || method == "PUT")
                {
                    if (stored == null)
                    {
                        return HttpStatusCode.NotFound;
                    }
                    if (method == "GET")
                    {
                        answer = stored.ToString();
                        return HttpStatusCode.OK;
                    }
                }
                else if (method != "POST" || id != null)
                {
                    return HttpStatusCode.MethodNotAllowed;
                }

                XElement entry = XElement.Parse(body);
                string missing = new[] { "title", "content" }.FirstOrDefault(name => string.IsNullOrEmpty((string)entry.Element(Atom + name)));
                if (missing != null)
                {
                    answer = "Required field is missing: " + missing;
                    return HttpStatusCode.BadRequest;
                }

                entry.Elements(Atom + "id").Remove();
                if (stored == null)
                {
                    id = (feed.Root.Elements(Atom + "entry").Count() + 1).ToString();
                    feed.Root.Add(entry);
                }
                else
                {
                    stored.ReplaceWith(entry);
                }
                entry.AddFirst(new XElement(Atom + "id", EntryId(url, id)));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                feed.Save(file);
                answer = entry.ToString();
                return stored == null ? HttpStatusCode.Created : HttpStatusCode.OK;
            }
        }

        private static string EntryId(Uri url, string id)
        {
            return url.GetLeftPart(UriPartial.Path) + "?id=" + id;
        }
    }
}
