/*
 * Renders an empty div that client script turns into a tree loaded over Ajax. Init copies the
 * expanded and checked node lists from the posted form back into hidden fields named with
 * UniquePrefix, so that state survives a postback, and adds the tree script resource. PreRender
 * registers a startup script built from AjaxTreeConfig's template and this control's settings.
 * Rendering writes the div whose id that script targets.
 */
using System;
using System.Web.UI.HtmlControls;
using norteNia.Controls;
using norteNia.Core.Utilities;
using System.Web.UI;
using norteNia.Core.Config.Constants;

namespace norteNia.ExtendedControls.Tree
{
    /// <summary>
    /// Ajax tree.
    /// </summary>
    public class AjaxTree : BaseControl
    {
        #region Public members
        /// <summary>
        /// Service URL.
        /// </summary>
        public string ServiceUrl
        {
            get { return serviceUrl; }
            set { serviceUrl = value; }
        }

        /// <summary>
        /// Service name.
        /// </summary>
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        /// <summary>
        /// Image directory.
        /// </summary>
        public string ImageDirectory
        {
            get { return imageDirectory; }
            set { imageDirectory = value; }
        }

        /// <summary>
        /// Unique ID prefix.
        /// </summary>
        public string UniquePrefix
        {
            get { return uniquePrefix; }
            set { uniquePrefix = value; }
        }

        /// <summary>
        /// Level width.
        /// </summary>
        public int LevelWidth
        {
            get { return levelWidth; }
            set { levelWidth = value; }
        }

        /// <summary>
        /// Level offset.
        /// </summary>
        public int LevelOffset
        {
            get { return levelOffset; }
            set { levelOffset = value; }
        }

        /// <summary>
        /// Expanded nodes key.
        /// </summary>
        public const string ExpandedNodesKey = "ExpandedNodes";

        /// <summary>
        /// Checked nodes key.
        /// </summary>
        public const string CheckedNodesKey = "CheckedNodes";

        /// <summary>
        /// Default CSS class.
        /// </summary>
        public const string DefaultCssClass = "dynamic-tree";
        #endregion

        #region Protected members
        /// <summary>
        /// Config.
        /// </summary>
        protected virtual AjaxTreeConfig Config
        {
            get { return Config<AjaxTreeConfig>.Current; }
        }
        #endregion

        #region Private/protected fields
        /// <summary>
        /// Default service name "Test" matches the test service that AjaxTreeHandler registers on
        /// each request.
        /// </summary>
        private string serviceUrl = "AjaxTree.aspx";
        private string serviceName = "Test";
        private string imageDirectory = "../images/tree";
        private string uniquePrefix = "Tree";
        private int levelWidth = 200;
        private int levelOffset = 20;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public AjaxTree()
        {
            // Default class "dynamic-tree"; later assignments replace it.
            CssClass = DefaultCssClass;
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// OnInit event.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // Restore expanded nodes from form
            string expandedNodes = Request.Form[UniquePrefix + ExpandedNodesKey];
            // With the default prefix the field is "TreeExpandedNodes"; two trees on one page need
            // different UniquePrefix values or their hidden fields share a name.
            if (!String.IsNullOrEmpty(expandedNodes))
            {
                ClientScriptManager.RegisterHiddenField(UniquePrefix + ExpandedNodesKey, expandedNodes);
            }

            // Restore checked nodes from form
            string checkedNodes = Request.Form[UniquePrefix + CheckedNodesKey];
            // Checked nodes follow the same rule: only a non-empty posted value is registered
            // again.
            if (!String.IsNullOrEmpty(checkedNodes))
            {
                ClientScriptManager.RegisterHiddenField(UniquePrefix + CheckedNodesKey, checkedNodes);
            }

           // The script file name is read from AjaxTreeConfig, so XML config can point to another
           // resource.
           AddScriptResource(new ScriptResource(typeof(AjaxTree), Config.ScriptFileName));
        }

        /// <summary>
        /// OnPreRender event.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            // Registered in PreRender so property changes made up to then reach the script; with
            // ClientID "tree1" and defaults it runs "tree1Tree = new
            // norteNia.ExtendedControls.AjaxTree('tree1', {treeServiceUrl : 'AjaxTree.aspx',
            // treeServiceName : 'Test', imageDirectory : '../images/tree', key : 'Tree',
            // levelWidth : '200', levelOffset : '20'});".
            base.OnPreRender(e);

            // Register initialization script
            ClientScriptManager.RegisterStartUpScript(Config.InitializeScriptName + ClientID,
                string.Format(Config.InitializeScriptTemplate,
                ClientID, ServiceUrl, ServiceName, ImageDirectory, UniquePrefix, LevelWidth, LevelOffset));
        }

        /// <summary>
        /// RenderControl method.
        /// </summary>
        public override void RenderControl(System.Web.UI.HtmlTextWriter writer)
        {
            // The base output is written first, then an empty div with id ClientID that the client
            // tree fills.
            base.RenderControl(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
        #endregion
    }
}
