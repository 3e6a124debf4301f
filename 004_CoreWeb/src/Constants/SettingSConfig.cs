/*
 * Holds the display text for the settings screens: tab titles, section titles and HTML notes for
 * the meta data pages. Each is a public string field with an initial value. The class derives from
 * Config<SettingsConfig>, the same base that other code reads through Config<T>.Current. The
 * ConfigProvider attribute binds it to an XML file loaded by XmlConfigProvider. Nothing here
 * computes or validates a value; every member is plain text for display.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
	/// <summary>
	/// The file path is relative and includes the #{c} segment as written, so renaming or moving
	/// the XML file means changing this string too.
	/// </summary>
	[ConfigProvider(typeof(XmlConfigProvider),"Config/#{c}/Web/SettingsConfig.xml")]
	public class SettingsConfig : Config<SettingsConfig>
	{
        #region Settings tabs titles

        /// <summary>
        /// Each tab title has a matching settings title further down that currently holds the same
        /// text. They are separate fields, so a tab label and its section heading can differ
        /// without affecting each other.
        /// </summary>
        public string SmtpSettingsTabTitle = "Smtp Settings";

        public string EmailSettingsTabTitle = "Email Settings";

        public string DomainSettingsTabTitle = "Domain Settings";

        public string AnalyticsSettingsTabTitle = "Analytics Settings";

        public string ImagesSettingsTabTitle = "Images Settings";

        public string PhonesSettingsTabTitle = "Phones Settings";

        public string ModeSettingsTabTitle = "Mode Settings";

        #endregion

        #region Settings titles

        public string SmtpSettingsTitle = "Smtp Settings";

        public string EmailSettingsTitle = "Email Settings";

        public string DomainSettingsTitle = "Domain Settings";

        public string AnalyticsSettingsTitle = "Analytics Settings";

        public string ImagesSettingsTitle = "Images Settings";

        public string PhonesSettingsTitle = "Phones Settings";

        public string ModeSettingsTitle = "Mode Settings";

        /// <summary>
        /// Despite the name, DebugMode is a label string like its neighbours, not a switch that
        /// turns anything on.
        /// </summary>
        public string DebugMode = "Debug Mode";

		#endregion

		#region MetaData 

		public string CommonMetaDataTabTitle = "Common Meta Data";

		public string ProductMetaDataTabTitle = "Product Meta Data";

		public string CategoryMetaDataTabTitle = "Category Meta Data";

		public string ContentPageMetaDataTabTitle = "Content Page Meta Data";

		public string CommonMetaDataSettingsTitle = "Common Meta Data Settings";

		public string ProductMetaDataSettingsTitle = "Product Meta Data Settings";

		public string CategoryMetaDataSettingsTitle = "Category Meta Data Settings";

		public string ContentMetaDataSettingsTitle = "Content Meta Data Settings";

		#endregion Meta Datas

        #region Product Settings

        public string ProductSettingsTabTitle = "Product Settings";

        public string ProductSettingsTitle = "Product Settings";

        public string WeightUnitsTabTitle = "Weight Units";

        public string DimensionUnitsTabTitle = "Dimension Units";

        public string VolumeUnitsTabTitle = "Volume Units";

        public string CurrenciesUnitsTabTitle = "Currencies Units";

        #endregion

        #region Styles Settings

        public string StyleSettingsTabTitle = "Style Settings";

        public string FrontEndStylesTitle = "Front End Styles";

        public string BackEndStylesTitle = "Back End Styles";

        #endregion

        /// <summary>
        /// The value is HTML markup, not plain text, so it has to reach the page as markup to show
        /// its bold words and list. It names the tokens $Title, $Price, $StoreName and
        /// $CompanyName; of the three notes, only this product note lists $Price.
        /// </summary>
        public string ProductMetaDataSettingsNote = "<p><strong>NOTE:</strong> This meta data will be shown for every product where individual meta data is not specified:</p><ul><li>word <strong>$Title</strong> will be replaced with product's title;</li><li>word <strong>$Price</strong> will be replaced with the product's price;</li><li>word <strong>$StoreName</strong> will be replaced with the store's name (see Common Settings -> Domain).</li><li>word <strong>$CompanyName</strong> will be replaced with the company's name (see Common Settings -> Domain).</li></ul>";

        /// <summary>
        /// Same HTML layout as the product note, but it also states that the meta title comes from
        /// the content page's title, and it lists only $Title, $StoreName and $CompanyName.
        /// </summary>
        public string ContentPageMetaDataSettingsNote = "<p><strong>NOTE:</strong> Meta title is automatically set with the value of content page's title. This meta data will be shown for every content page where individual meta data is not specified:</p><ul><li>word <strong>$Title</strong> will be replaced with content page's title;</li><li>word <strong>$StoreName</strong> will be replaced with the store's name (see Common Settings -> Domain).</li><li>word <strong>$CompanyName</strong> will be replaced with the company's name (see Common Settings -> Domain).</li></ul>";

        public string CategoryMetaDataSettingsNote = "<p><strong>NOTE:</strong> This meta data will be shown for every category where individual meta data is not specified.</p><ul><li>word <strong>$Title</strong> will be replaced with category's title;</li><li>word <strong>$StoreName</strong> will be replaced with the store's name (see Common Settings -> Domain).</li><li>word <strong>$CompanyName</strong> will be replaced with the company's name (see Common Settings -> Domain).</li><ul>";
	}
}
