using System.Collections.Generic;
using System.Web;

using Core.Web.Objects.Web;

using norteNia.BLL.Web;
using norteNia.Core.Utilities;



namespace Core.Web.Services
{
	/// <summary>
	/// Represents the HTTP handler functionality for the Menu related AJAX calls.
	/// </summary>
	public class MenuService : HttpService
	{
		#region Constants

		/// <summary>
		/// Specifies whether the handler can be reused
		/// </summary>
		private const bool isReusable = true;
		/// <summary>
		/// Specifies the key for retrieving main menu items
		/// </summary>
		public const string GetMainMenuRequest = "GetMainMenu"; 
		#endregion

		#region Fields

		/// <summary>
		/// List of supported requests
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of <see cref="MenuService"/> type.
		/// </summary>
		public MenuService()
			: base()
		{
			handlers[GetMainMenuRequest] = new HttpRequestHandler(GenerateMainMenu, HttpResponseType.JSON);
		}

		#endregion

		#region Properties

		/// <summary>
		/// When implemented in a derived class, gets collection of supported requests.
		/// </summary>
		/// <value>
		/// Collection of supported requests.
		/// </value>
		public override Dictionary<string, HttpRequestHandler> Handlers
		{
			get { return handlers; }
		}

		/// <summary>
		/// Gets a value indicating whether another request can use the <see cref="T:System.Web.IHttpHandler"/> instance.
		/// </summary>
		/// <value></value>
		/// <returns>true if the <see cref="T:System.Web.IHttpHandler"/> instance is reusable; otherwise, false.
		/// </returns>
		public override bool IsReusable
		{
			get { return isReusable; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Generates the main menu items.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		private object GenerateMainMenu(HttpRequest request)
		{
			// Fixed order: About, Basket, Contact, Checkout; the capacity of 4 matches the entry
			// count.
			List<MenuEntry> items = new List<MenuEntry>(4)
			{
				Prepare(MenuEntry.About),
				Prepare(MenuEntry.Basket),
				Prepare(MenuEntry.Contact),
				Prepare(MenuEntry.Checkout)
			};

			return items.ToArray(); 
		}

		/// <summary>
		/// Builds a new entry instead of changing the one passed in. The title goes through
		/// FormatText, and the image is the application path joined to item.Image by plain
		/// concatenation, with no separator added.
		/// </summary>
		private MenuEntry Prepare(MenuEntry item)
		{
			return new MenuEntry
			{
				Url = item.Url,
				Title = TextUtility.FormatText(item.Title),
				CssClass = item.CssClass,
				Image = BaseApplication.ApplicationPath + item.Image
			};
		}
		#endregion
	}
}
