/*
 * A name and URL pair; the name-only constructor sets Url to an empty string rather than null.
 */
namespace norteNia.Core.Model {
	public class SitePathItem {
		private string url;
		private string name;
		public string Name {
			get { return name; }
			set { name = value; }
		}
		public string Url {
			get { return url; }
			set { url = value; }
		}
		
		public SitePathItem( string name, string url ) {
			this.url = url;
			this.name = name;
		}

		public SitePathItem( string name ) {
			url = string.Empty;
			this.name = name;
		}
	}
}
