/*
 * Represents a web page built from a CMS as a node in a tree, with parent and child links that
 * callers set, plus an ID, a delimiter flag, a title and a full URL.
 */
using System.Collections.Generic;
using norteNia.Controls.Model;
namespace Core.Web.Objects.Web
{
    /// <summary>
    /// Web page that is build from a CMS
    /// </summary>
    public class SitePage : ITreeNode
    {

        #region ITreeNode Members

        public ITreeNode Parent
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor creates this list, so it stays null until a caller assigns one.
        /// </summary>
        public IList<ITreeNode> Children
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public bool IsDelimiterNode
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Full url of the web page
        /// </summary>
        public string Url { get; set; }

        public string Title { get; set; }

        public SitePage()
        { }

        public SitePage(string id)
        {
            ID = id;
        }

        /// <summary>
        /// Only this overload sets Title and Url; the other constructors leave them null.
        /// </summary>
        public SitePage(string id, string title, string url)
        {
            ID = id;
            Title = title;
            Url = url;
        }
    }
}
