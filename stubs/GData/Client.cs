// Stands in for Google's GData .NET client library (Google.GData.Client), which NuGet does not
// serve: only the members that the project calls. Google Base is gone; GBaseService sends the same
// Atom entries to a local endpoint instead (see GoogleBase.cs).
namespace Google.GData.Client
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A request to the feed failed; ResponseString is the body the server answered with, if any.
    /// </summary>
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, string responseString, Exception innerException)
            : base(message, innerException)
        {
            ResponseString = responseString;
        }

        public string ResponseString { get; private set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }

    public class AtomId
    {
        public AtomUri Uri { get; set; }
    }

    public class AtomUri
    {
        private readonly string content;

        public AtomUri(string content)
        {
            this.content = content;
        }

        public override string ToString()
        {
            return content;
        }
    }

    public class AtomCategory
    {
        public AtomCategory(string term)
        {
            Term = term;
        }

        public string Term { get; private set; }
    }

    public class AtomCategoryCollection : List<AtomCategory>
    {
    }
}
