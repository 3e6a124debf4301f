/*
 * Serves as the base for control renderers: subclasses implement RenderControl and draw on shared
 * HTML, CSS, script, action and message constants read from config when the renderer is created. A
 * formatter is also resolved from the IoC container at construction and exposed, along with a
 * currency helper.
 */
namespace norteNia.Controls.Renderers
{
	using norteNia.Controls.Constants;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Constants;
	using norteNia.Core.Currency;
	using norteNia.Core.Format;

	using IoC = norteNia.Core.IoC.IoC;

	public abstract class AbstractControlRenderer : IControlRenderer
	{
		protected HtmlConstants html = Config<HtmlConstants>.Current;

		protected CssConstants css = Config<CssConstants>.Current;

		protected JSConstants js = Config<JSConstants>.Current;

		protected Actions actions = Config<Actions>.Current;

		protected Messages messages = Config<Messages>.Current;

		/// <summary>
		/// Resolved once per renderer instance, so FormatProvider returns the same object on every
		/// read.
		/// </summary>
		private readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();

		private readonly CurrencyHelper currencyHelper = new CurrencyHelper();

		/// <summary>
		/// Renders the control.
		/// </summary>
		public abstract void RenderControl(System.Web.UI.HtmlTextWriter writer);

		public IObjectFormatter FormatProvider
		{
			get
			{
				return formatProvider;
			}
		}

		public CurrencyHelper CurrencyHelper
		{
			get
			{
				return currencyHelper;
			}
		}
	}
}
