using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Attributes;

namespace norteNia.ExtendedControls.Inputs
{
    /// <summary>
    /// FCKEditor configuration.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/FCKEditorConfig.xml")]
	public class FCKEditorConfig : Config<FCKEditorConfig>
	{
        /// <summary>
        /// FCKEditor class name.
        /// </summary>
		public string FckEditorClass = "norteNia.ExtendedControls.FCKEditor";

        /// <summary>
        /// FCKEditor constructor template.
        /// </summary>
        public string FckEditorConstructorTemplate = "{0} = new norteNia.ExtendedControls.FCKEditor('{1}', '{2}', '{3}');";

        /// <summary>
        /// Update editor value function name.
        /// </summary>
		public string FckEditorUpdateValueFunction = "updateEditorFormValue()";

        /// <summary>
        /// Editor instance name prefix.
        /// </summary>
        public string FckEditorInstance = "FCKInstance";

        /// <summary>
        /// Editor on load initialize function name prefix.
        /// </summary>
        public string FckEditorInitialize = "FCKEditorInitialize";

        /// <summary>
        /// Editor base path.
        /// </summary>
        public string FckEditorBasePath = "Files/FCKEditor/";

        /// <summary>
        /// Image browser URL.
        /// </summary>
        public string FckEditorImageBrowserURL = "editor/filemanager/browser/default/browser.html?Type=Image&Connector=connectors/aspx/connector.aspx";

        /// <summary>
        /// Link browser URL.
        /// </summary>
        public string FckEditorLinkBrowserURL = "editor/filemanager/browser/default/browser.html?Connector=connectors/aspx/connector.aspx";
	}
}
