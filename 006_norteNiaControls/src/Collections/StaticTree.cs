using System;
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Controls.Model;
using norteNia.Core.EventArguments;
using norteNia.Core.Utilities;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// A generic static tree
    /// </summary>
    /// <typeparam name="TNode"></typeparam>
    public class StaticTree<TNode> : BaseControl where TNode : class, ITreeNode
    {
        #region Properties
        #region Public

        /// <summary>
        /// Gets or sets the root node
        /// </summary>
        public TNode Root
        {
            get;
            set;
        }

        /// <summary>
        /// Falls back to ClientID when no prefix is set, so the element ids of two trees on one
        /// page do not clash.
        /// </summary>
        public virtual string NamingPrefix
        {
            get
            {
                if (!String.IsNullOrEmpty(namingPrefix))
                {
                    return namingPrefix;
                }
                else
                {
                    return ClientID;
                }
            }
            set { namingPrefix = value; }
        }

        /// <summary>
        /// Gets the config of this control
        /// </summary>
        public TreeControlConfig Config
        {
            get
            {
                return Core.Config.Constants.Config<TreeControlConfig>.Current;
            }
        }

        /// <summary>
        /// The class of the node element
        /// </summary>
        public string NodeCssClass
        {
            get
            {
                // A null or empty value is read from config on first use and cached; an empty
                // string set by the caller is therefore replaced by the config value.
                if (String.IsNullOrEmpty(nodeCssClass))
                {
                    nodeCssClass = Config.NodeCssClass;
                }
                return nodeCssClass;
            }
            set { nodeCssClass = value; }
        }

        /// <summary>
        /// The css class of node images
        /// </summary>
        public string NodeImageCssClass
        {
            get
            {
                if (String.IsNullOrEmpty(nodeImageCssClass))
                {
                    nodeImageCssClass = Config.NodeImageCssClass;
                }
                return nodeImageCssClass;
            }
            set { nodeImageCssClass = value; }
        }

        /// <summary>
        /// The title of the image placed over node links.
        /// </summary>
        public string ExpandNodeText
        {
            get
            {
                if (String.IsNullOrEmpty(expandNodeText))
                {
                    expandNodeText = Config.ExpandNodeText;
                }
                return expandNodeText;
            }
            set { expandNodeText = value; }
        }

        /// <summary>
        /// The title for the image of the collapse link
        /// </summary>
        public string CollapseNodeText
        {
            get
            {
                if (String.IsNullOrEmpty(collapseNodeText))
                {
                    collapseNodeText = Config.CollapseNodeText;
                }
                return collapseNodeText;
            }
            set { collapseNodeText = value; }
        }

        #endregion
        #endregion

        #region Events
        #region Public

        /// <summary>
        /// Represents the 'ItemClicked' event
        /// </summary>
        public event EventHandler<EventArgs<string>> ItemClicked;

        #endregion
        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// Adds a node to the tree
        /// </summary>
        /// <param name="node">The node to add</param>
        /// <param name="parent">Parent of the node</param>
        public void AddNode(TNode node, TNode parent)
        {
            // Adding a node whose ID is already present throws, because Dictionary.Add rejects
            // duplicate keys; ContainsNode can be checked first.
            nodes.Add(node.ID, node);
            // The parent link is set even when parent is null; such a node is kept in the lookup
            // but belongs to no parent's Children.
            node.Parent = parent;
            if (parent != null)
            {
                if (parent.Children == null)
                {
                    parent.Children = new List<ITreeNode>();
                }
                // Children keep the order they were added in. That order decides the first and
                // last child, and so the connector images.
                parent.Children.Add(node);
            }
        }

        /// <summary>
        /// Checks if node whith specified 'nodeID' already added to tree or not
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public bool ContainsNode(string nodeID)
        {
            return nodes.ContainsKey(nodeID);
        }

        /// <summary>
        /// Gets a node by node id
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public TNode this[string nodeID]
        {
            get
            {
                // Null, empty or unknown IDs return null instead of throwing.
                if (string.IsNullOrEmpty(nodeID) || !ContainsNode(nodeID))
                {
                    return null;
                }
                return nodes[nodeID];
            }
        }

        #endregion
        #region Protected

        /// <summary>
        /// Handles a post back event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PostBackEventHandler(object sender, EventArgs<string> e)
        {
            string arg = e.Item;
            // Only arguments that begin with ItemClickAction are handled. The prefix is removed to
            // get the node ID; Replace removes every occurrence, not just the leading one.
            if (arg.StartsWith(Config.ItemClickAction))
            {
                FireItemClickEvent(arg.Replace(Config.ItemClickAction, string.Empty));
            }
        }

        /// <summary>
        /// Renders the custom control
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The root itself is never drawn, only its descendants, so Root must be set before
            // rendering.
            RenderChildren(writer, Root);
        }

        #endregion
        #region Private

        /// <summary>
        /// Gets a string that represents the image url for a node
        /// </summary>
        /// <param name="node">Node to build the url for</param>
        /// <returns>A string that represents the image url for a node</returns>
        private string GetImageUrl(TNode node)
        {
            if (HasChildren(node))
            {
                return GetImageForParentNode(node);
            }
            return GetImageForChildlessNode(node);
        }

        /// <summary>
        /// Gets a string that represents the url for the image of the node that has child nodes.
        /// </summary>
        /// <param name="node">The node to get the url for</param>
        /// <returns>A string that represents the url of the image of the node that has child nodes.</returns>
        private string GetImageForParentNode(TNode node)
        {
            bool isOpen = IsOpen(node);
            if (isOpen)
            {
                return GetImageForOpenParentNode(node);
            }
            return GetImageForClosedParentNode(node);
        }

        /// <summary>
        /// Gets a string that represents an url for an open node
        /// </summary>
        /// <returns>A string that represents an url for an open node</returns>
        private string GetImageForOpenParentNode(TNode node)
        {
            bool hasParent = HasParent(node);
            bool isLast = IsLastChild(node);
            bool isFirst = IsFirstChild(node);

            // A node whose parent is not Root, or which is not the first child, is joined to a
            // line above it. Only the first child of Root gets a top or only-child image.
            if (hasParent || !isFirst)
            {
                if (isLast)
                {
                    return ApplicationInstance.ApplicationPath + this.Config.TreeMinusBottomIconUrl;
                }

                return ApplicationInstance.ApplicationPath + this.Config.TreeMinusIconUrl;
            }

            if (isLast)
            {
                return ApplicationInstance.ApplicationPath + this.Config.TreeMinusOnlyIconUrl;
            }

            return ApplicationInstance.ApplicationPath + this.Config.TreeMinusTopIconUrl;
        }

        /// <summary>
        /// Gets a string that represents an url for a closed node
        /// </summary>
        /// <returns>A string that represents an url for a closed node</returns>
        private string GetImageForClosedParentNode(TNode node)
        {
            bool hasParent = HasParent(node);
            bool isLast = IsLastChild(node);
            bool isFirst = IsFirstChild(node);

            // The Plus and PlusBottom pairing here is the reverse of the Minus pairing in the
            // open-node case.
            if (hasParent || !isFirst)
            {
                if (isLast)
                {
                    return ApplicationInstance.ApplicationPath + this.Config.TreePlusIconUrl;
                }

                return ApplicationInstance.ApplicationPath + this.Config.TreePlusBottomIconUrl;
            }

            if (isLast)
            {
                return ApplicationInstance.ApplicationPath + this.Config.TreePlusBottomIconUrl;
            }

            return ApplicationInstance.ApplicationPath + this.Config.TreePlusIconUrl;
        }

        /// <summary>
        /// Gets a string that represents an url for the childless node
        /// </summary>
        /// <returns>A string that represents an url for the childless node</returns>
        private string GetImageForChildlessNode(TNode node)
        {
            bool hasParent = HasParent(node);
            bool isLast = IsLastChild(node);
            bool isFirst = IsFirstChild(node);

            if (hasParent || !isFirst)
            {
                if (isLast)
                {
                    return ApplicationInstance.ApplicationPath + this.Config.TreeJoinBottomIconUrl;
                }

                return ApplicationInstance.ApplicationPath + this.Config.TreeJoinIconUrl;
            }

            // The first child of Root that is also the last (an only top-level node) gets a plain
            // horizontal line.
            if (isLast)
            {
                return ApplicationInstance.ApplicationPath + this.Config.TreeHorizontalLineIconUrl;
            }

            return ApplicationInstance.ApplicationPath + this.Config.TreeJoinTopIconUrl;
        }

        /// <summary>
        /// Rnders a children of a node
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to render children for</param>
        protected virtual void RenderChildren(HtmlTextWriter writer, TNode node)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            if (!string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            // A node with null Children gets an empty table.
            if (node.Children != null)
            {
                foreach (ITreeNode child in node.Children)
                {
                    // This cast throws if a child was added as some other ITreeNode type.
                    TNode treeNode = (TNode)child;
                    RenderChildNode(writer, treeNode);
                }
            }

            writer.RenderEndTag();

        }

        /// <summary>
        /// Checks if node is the last child branch to the current node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool IsLastChild(TNode node)
        {
            ITreeNode parent = node.Parent;
            // Compares IDs, not references. This assumes Children is not empty whenever Parent is
            // set, which AddNode ensures.
            return parent != null && node.ID.Equals(parent.Children[parent.Children.Count - 1].ID);
        }

        /// <summary>
        /// Checks if node has any child nodes
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool HasChildren(TNode node)
        {
            return node.Children != null && node.Children.Count > 0;
        }

        /// <summary>
        /// Checks if node has the parent node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool HasParent(TNode node)
        {
            ITreeNode parent = node.Parent;
            // Children of Root count as having no parent, because Root is never drawn.
            return parent != null && (TNode)parent != Root;
        }

        /// <summary>
        /// Renders a single tree node and all its children by occasion
        /// </summary>
        /// <param name="writer">Html writer located</param>
        /// <param name="node">Tree node to render</param>
        private void RenderChildNode(HtmlTextWriter writer, TNode node)
        {
            RenderNodeHeader(writer, node);

            if (HasChildren(node))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                // These ids (subItems, r_, a_, OS with the prefix and node ID) are what the client
                // script treeExpand looks up, so their formats have to stay in step with it.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, string.Format("subItems{0}", NamingPrefix + node.ID));
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, string.Format("{0}r_{1}", NamingPrefix, node.ID));
                // IsOpen always returns true in this class, so branches show expanded unless a
                // subclass overrides it.
                writer.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("display: {0}; width: 100%;", IsOpen(node) ? "block" : "none"));
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                RenderChildrenTable(writer, node, IsLastChild(node));
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }

            // No delimiter row is drawn after the last child, so a list never ends with a divider.
            if (node.IsDelimiterNode && !IsLastChild(node))
            {
                RenderDelimiter(writer);
            }
        }

        /// <summary>
        /// Renders a delimiter line
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        private void RenderDelimiter(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.DelimiterClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(html.WhiteSpace);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders the node and its title
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to render</param>
        private void RenderNodeHeader(HtmlTextWriter writer, TNode node)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            RenderExpandImage(writer, node);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, NodeCssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-top:2px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderHiddenInput(writer, node);
            RenderLink(writer, node);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders an image for node that can be expanded or collapsed
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to render image for</param>
        private void RenderExpandImage(HtmlTextWriter writer, TNode node)
        {
            bool isOpen = IsOpen(node);
            bool hasChildren = HasChildren(node);
            string altText = CollapseNodeText;
            if (!isOpen)
            {
                altText = ExpandNodeText;
            }
            string src = GetImageUrl(node);

            if (hasChildren)
            {
                // Only nodes with children get a clickable expander; leaves just show the image.
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, string.Format("treeExpand('{0}', '{1}')", NamingPrefix, node.ID));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, altText);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, string.Format("{0}a_{1}", NamingPrefix, node.ID));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, NodeImageCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();

            if (hasChildren)
            {
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Renders a hidden input
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to render hidden value for</param>
        private void RenderHiddenInput(HtmlTextWriter writer, TNode node)
        {        
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            // Holds the open state as "1" or "0" under a name based on the node ID, so the state
            // is posted back with the form.
            writer.AddAttribute(HtmlTextWriterAttribute.Value, IsOpen(node) ? "1" : "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, NamingPrefix + "OS" + node.ID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, NamingPrefix + "OS" + node.ID);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders a node link
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to display</param>
        protected virtual void RenderLink(HtmlTextWriter writer, TNode node)
        {
            // The click posts ItemClickAction followed by the node ID, which PostBackEventHandler
            // splits apart again.
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, GetPostBackEventReference(this.Config.ItemClickAction + node.ID));
            writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "cursor-hand");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(TextUtility.FormatText(node.ToString()));
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders table for the children of currnt node
        /// </summary>
        /// <param name="writer">Html writer to use for rendering</param>
        /// <param name="node">Node to render table for</param>
        /// <param name="isLastChild">If value of the flag is true when current node is last child of its parent</param>
        private void RenderChildrenTable(HtmlTextWriter writer, TNode node, bool isLastChild)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // The last child draws no vertical line beside its subtree, because nothing below it
            // connects to it.
            if (isLastChild)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "width: 19px;");
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width: 19px; background-image: url({0});", ApplicationInstance.ApplicationPath + Config.TreeLineIconUrl));
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Renders the subtree recursively; depth is limited only by the data.
            RenderChildren(writer, node);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Fire a 'ItemClicked' event
        /// </summary>
        /// <param name="id">ID of a node</param>
        private void FireItemClickEvent(string id)
        {
            // The handler is copied to a local first so it cannot become null between the check
            // and the call.
            EventHandler<EventArgs<string>> handler = ItemClicked;

            if (handler != null)
            {
                handler(this, new EventArgs<string>(id));
            }
        }

        /// <summary>
        /// Checks if node is open or not
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public virtual bool IsOpen(TNode child)
        {
            // Always open here. Subclasses can override this to read a saved expand state.
            return true;
        }

        /// <summary>
        /// Check if node is first child of its parent
        /// </summary>
        /// <returns></returns>
        public virtual bool IsFirstChild(TNode node)
        {
            ITreeNode parent = node.Parent;
            // Like IsLastChild, this expects the parent's Children to be non-empty.
            return parent != null && node.ID.Equals(parent.Children[0].ID);
        }

        /// <summary>
        /// Contains tree nodes
        /// </summary>
        private readonly Dictionary<string, TNode> nodes = new Dictionary<string, TNode>();

        /// <summary>
        /// Contains a namingPrefix
        /// </summary>
        private string namingPrefix = String.Empty;

        /// <summary>
        /// Contains a css class name for node element
        /// </summary>
        private string nodeCssClass;

        /// <summary>
        /// Contains a CSS class name for node image
        /// </summary>
        private string nodeImageCssClass;

        /// <summary>
        /// Contains an expanded node text
        /// </summary>
        private string expandNodeText;

        /// <summary>
        /// Contains a collpased node text
        /// </summary>
        private string collapseNodeText;

        #endregion
        #endregion

    }
}
