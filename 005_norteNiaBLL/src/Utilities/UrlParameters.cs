using System.Collections.Generic;
using System.Text;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Query string parameters in the order they were added. Values are taken as given: callers
    /// encode them where needed.
    /// </summary>
    public class UrlParameters
    {
        private readonly List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

        public UrlParameters()
        {
        }

        public UrlParameters(string name, string value)
        {
            Add(name, value);
        }

        public int Count
        {
            get { return parameters.Count; }
        }

        public void Add(string name, string value)
        {
            parameters.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// Adds all parameters of another collection; null adds nothing.
        /// </summary>
        public void Append(UrlParameters other)
        {
            if (other != null)
            {
                parameters.AddRange(other.parameters);
            }
        }

        /// <summary>
        /// The parameters joined by '&amp;' without the leading '?'.
        /// </summary>
        public string ToQueryString()
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (query.Length > 0)
                {
                    query.Append('&');
                }
                query.Append(parameter.Key).Append('=').Append(parameter.Value);
            }
            return query.ToString();
        }

        /// <summary>
        /// The query string with its leading '?', e.g. "?page=2&amp;sort=name"; empty when there
        /// are no parameters.
        /// </summary>
        public override string ToString()
        {
            return parameters.Count == 0 ? string.Empty : "?" + ToQueryString();
        }
    }
}
