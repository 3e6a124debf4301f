/*
 * Plain holder for one breadcrumb entry: a title, an optional link and an optional CSS class. The
 * shorter constructors leave the link and the class null. The ul renderer uses the link for every
 * entry except the last.
 */
namespace norteNia.BLL.Controls
{
    public class BreadCrumbsItem
    {
        private string title;
        private string url;
        private string cssClass;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        public BreadCrumbsItem(string title)
        {
            this.title = title;
        }

        public BreadCrumbsItem(string title, string url)
        {
            this.title = title;
            this.url = url;
        }

        public BreadCrumbsItem(string title, string url, string cssClass)
        {
            this.title = title;
            this.url = url;
            this.cssClass = cssClass;
        }
    }
}
