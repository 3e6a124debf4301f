using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.ExtendedControls.Tree
{
    /// <summary>
    /// Ajax Tree configuration.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/AjaxTreeConfig.xml")]
    public class AjaxTreeConfig : Config<AjaxTreeConfig>
    {
        /// <summary>
        /// Script file name.
        /// </summary>
        public string ScriptFileName = "norteNia.ExtendedControls.ClientScripts.AjaxTree.js";

        /// <summary>
        /// Initialize script name.
        /// </summary>
        public string InitializeScriptName = "AjaxTreeInitialize";

        /// <summary>
        /// Initialize script template.
        /// </summary>
        public string InitializeScriptTemplate = "{0}Tree = new norteNia.ExtendedControls.AjaxTree('{0}', {{treeServiceUrl : '{1}', treeServiceName : '{2}', imageDirectory : '{3}', key : '{4}', levelWidth : '{5}', levelOffset : '{6}'}});";
    }
}
