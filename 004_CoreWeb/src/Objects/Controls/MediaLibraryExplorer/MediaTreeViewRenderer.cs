/*
 * Renders a media library tree of categories and files as an HTML table, then registers
 * client-side scripts that drive it. When the root has children, the output has three parts: a
 * hidden field of selected IDs, a header row, and one row per node emitted depth-first. Element
 * IDs are built by joining the tree's prefixes, config suffixes and the node ID. The same joined
 * pieces are passed into the initialization script pattern, which is how the client tree object
 * finds rows, state fields, expanders and checkboxes. Row visibility, expander classes and
 * checkbox states come from Tree.TreeState and Tree.SelectedItems, looked up by node ID.
 * HtmlTextWriter applies pending attributes to the next RenderBeginTag, so every method adds
 * attributes before opening the tag they belong to.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Constants;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls;
using Core.DBO.Entity.Media;
using System.Runtime.CompilerServices;


namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
    public class MediaTreeViewRenderer : AbstractControlRenderer
    {
        /// <summary>
        /// Must be assigned before RenderControl runs, since nearly every method here dereferences
        /// Tree and its Config, MediaConfig and state collections.
        /// </summary>
        public MediaLibraryTreeView Tree { get; set; }

        public override void RenderControl(HtmlTextWriter writer)
        {
            // Only the root's direct children are counted. The hidden selection field and the
            // startup scripts are emitted only for a non-empty tree, so an empty tree gets just
            // the message span.
            if (Tree.RootNode.Children.Count > 0)
            {
                RenderSelectedItemsField(writer);
                RenderNotEmptyTree(writer);
                RegisterStartUpScripts();
            }
            else
            {
                RenderEmptyTree(writer);
            }
        }

        private void RenderEmptyTree(HtmlTextWriter writer)
        {
            writer.RenderBeginTag("span");
            writer.Write(messages.ThereAreNoItemsMessage);
            writer.RenderEndTag();
        }

        private void RegisterStartUpScripts()
        {
            // This name must match the object the onclick handlers call: the check-all, check-item
            // and expand script patterns are each formatted with the same NamingPrefix +
            // TreeObjectSuffix.
            string treeObjectName = Tree.NamingPrefix + Tree.Config.TreeObjectSuffix;
            // The arguments fill placeholders {0} to {14} by position: {0} is the newline and {14}
            // is the tree object name. Reordering them misaligns the pattern. The two booleans are
            // lower-cased so that "True" becomes the JavaScript literal "true".
            string initScript = string.Format(Tree.Config.TreeInitializationScriptPattern,
                Environment.NewLine,
                Tree.NamingPrefix,
                Tree.TitleControlPrefix + Tree.Config.ItemTitle,
                Tree.Config.RowSuffix, Tree.Config.StateSuffix, Tree.Config.ExpanderSuffix,
                Tree.Config.ParentControlSuffix, Tree.SelectedControlPrefix,
                Tree.TitleControlPrefix + Tree.Config.ItemsToDelete, Tree.Config.CheckAll + Tree.SelectedControlPrefix,
                Tree.Config.ItemsToDeleteDelimeter, Tree.MediaConfig.OpenCategoryClass,
                Tree.SelectChildCheckboxes.ToString().ToLower(), Tree.DisableChildCheckboxes.ToString().ToLower(),
                treeObjectName
                );

            // The key includes NamingPrefix, so trees with different prefixes register under
            // different keys.
            Tree.ClientScriptManager.RegisterStartUpScript(Tree.NamingPrefix + js.Initialization, initScript);

            // The three class names passed here are the ones placed on the popup container table,
            // the file value cell and the thumbnail link, so the script can locate those elements.
            string imageScript = string.Format(Tree.MediaConfig.ImageScript,
                Tree.MediaConfig.PopupContainerClass,
                Tree.MediaConfig.PopupTriggerClass,
                Tree.MediaConfig.ImageLinkClass);

            Tree.ClientScriptManager.RegisterStartUpScript(Tree.NamingPrefix + Tree.MediaConfig.ImageScriptPostfix, imageScript);
        }

        /// <summary>
        /// The id and name equal the TitleControlPrefix + ItemsToDelete value passed to the
        /// initialization script. The value is the delimited list of currently selected IDs.
        /// </summary>
        private void RenderSelectedItemsField(HtmlTextWriter writer)
        {
            writer.AddAttribute("type", "hidden");
            writer.AddAttribute("id", Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);
            writer.AddAttribute("name", Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);

            if (Tree.SelectedItems.Count == 0)
            {
                writer.AddAttribute("value", String.Empty);
            }
            else
            {
                string value = GetSelectedItemsString();
                writer.AddAttribute("value", value);
            }

            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }

        /// <summary>
        /// Joins the selected keys in dictionary enumeration order. The format "{0}{2}{1}" puts the
        /// delimiter between the accumulated text and the next key: keys 3, 7, 12 with delimiter
        /// "," give "3", then "3,7", then "3,7,12". An int key never formats as empty, so the empty
        /// check is true only on the first key.
        /// </summary>
        private string GetSelectedItemsString()
        {
            string value = String.Empty;

            foreach (int key in Tree.SelectedItems.Keys)
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = key.ToString();
                }
                else
                {
                    value = string.Format("{0}{2}{1}", value, key, Tree.Config.ItemsToDeleteDelimeter);
                }
            }
            return value;
        }

        /// <summary>
        /// The root is passed with depth 0 and is not rendered itself; its children become depth 1,
        /// which the row-class, indent and pre-expander logic depends on.
        /// </summary>
        private void RenderNotEmptyTree(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TreeCssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            RenderHeader(writer);
            RenderChildrenNodes(writer, Tree.RootNode, 0);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// The header cells mirror a node row's cells (spacer, optional checkbox, data, optional
        /// actions) and use the same show conditions, so column counts line up.
        /// </summary>
        private void RenderHeader(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.HeaderCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            RenderNullColumn(writer);
            RenderCheckBoxColumnHeader(writer);
            RenderDataColumnHeader(writer);
            RenderActionColumnsHeader(writer);
            
            writer.RenderEndTag();
        }

        private void RenderNullColumn(HtmlTextWriter writer)
        {
            // The spacer cell and its 3-pixel image appear in the header and in every row.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.NullColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "3");
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ApplicationInstance.ApplicationPath + Tree.Config.SpacerImageUrl);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderCheckBoxColumnHeader(HtmlTextWriter writer)
        {
            // Uses the same ShowCheckBoxColumn guard as RenderCheckBoxColumn, so the header and
            // the rows have the same number of cells.
            if (!Tree.ShowCheckBoxColumn)
            {
                return;
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.CheckBoxColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            // The check-all box calls the tree object. Its id, CheckAll + SelectedControlPrefix,
            // is also one of the initialization script arguments.
            string script = string.Format(Tree.Config.TreeCheckAllScriptPattern, Tree.NamingPrefix + Tree.Config.TreeObjectSuffix);
            writer.AddAttribute("onclick", script);
            writer.AddAttribute("name", Tree.Config.CheckAll + Tree.SelectedControlPrefix);
            writer.AddAttribute("id", Tree.Config.CheckAll + Tree.SelectedControlPrefix);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");

            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        private void RenderDataColumnHeader(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The td is opened before this attribute is added, so the text class lands on the
            // inner span rather than the cell.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(Tree.Title);
            writer.RenderEndTag();

            
            writer.RenderEndTag();
        }

        private void RenderActionColumnsHeader(HtmlTextWriter writer)
        {
            // These are the same three conditions RenderActionsColumn checks. The null check comes
            // first because GetVisibleActionColumns iterates ActionColumns.
            if (Tree.ActionColumns == null || GetVisibleActionColumns().Count == 0 || !Tree.ShowActionColumns)
            {
                return;
            }

            string CSSClass = Tree.Config.ActionColumnsHeaderCssClass;

            writer.AddAttribute("class", CSSClass);
            writer.AddAttribute("width", "1%");
            writer.RenderBeginTag("td");

            // An empty configured header falls back to html.WhiteSpace so the cell still has
            // content.
            string text = String.IsNullOrEmpty(Tree.Config.ActionColumnsHeader) ? html.WhiteSpace : Tree.Config.ActionColumnsHeader;
            writer.Write(text);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Builds a new list of the columns whose Visible flag is set on each call; callers use its
        /// count and order.
        /// </summary>
        private List<ActionColumn> GetVisibleActionColumns()
        {
            List<ActionColumn> visibleColumns = new List<ActionColumn>();

            foreach (ActionColumn column in Tree.ActionColumns)
            {
                if (column.Visible)
                {
                    visibleColumns.Add(column);
                }
            }

            return visibleColumns;
        }

        /// <summary>
        /// Each child is rendered at the parent's depth plus one; recursion happens inside
        /// RenderNode, so the output is pre-order.
        /// </summary>
        private void RenderChildrenNodes(HtmlTextWriter writer, MediaLibraryNode parent, int parentDepth)
        {
            foreach (MediaLibraryNode child in parent.Children)
            {
                RenderNode(writer, child, parentDepth + 1);
            }
        }

        private void RenderNode(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            RenderRowAttributes(writer, node, nodeDepth);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            RenderNullColumn(writer);
            RenderCheckBoxColumn(writer, node);
            RenderMainColumn(writer, node, nodeDepth);
            RenderActionsColumn(writer, node);

            // The node's row is closed before its descendants are rendered. Descendants therefore
            // become sibling rows in the same tbody, and nesting is shown only through indent
            // cells, classes and the parent hidden field.
            writer.RenderEndTag();

            RenderChildrenNodes(writer, node, nodeDepth);
        }

        private void RenderRowAttributes(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            // A row starts hidden when any ancestor below the root is collapsed in TreeState.
            if (!NodeIsVisible(node))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:none;");
            }

            // The row id is NamingPrefix + RowSuffix + node ID; RowSuffix is passed to the
            // initialization script so the client can show or hide rows.
            writer.AddAttribute("id", string.Format("{0}{1}{2}",
                Tree.NamingPrefix, Tree.Config.RowSuffix, node.ID));

            // Only depth-1 rows (direct children of the root) get FirstDepthRowCssClass.
            string cssClass = nodeDepth == 1 ? Tree.Config.FirstDepthRowCssClass : Tree.Config.RowCssClass;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
        }

        private void RenderCheckBoxColumn(HtmlTextWriter writer, MediaLibraryNode node)
        {
            if (!Tree.ShowCheckBoxColumn)
            {
                return;
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.CheckBoxColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            
            RenderCheckBoxHiddenField(writer, node);
            RenderCheckBox(writer, node);

            writer.RenderEndTag();
        }

        private void RenderCheckBoxHiddenField(HtmlTextWriter writer, MediaLibraryNode node)
        {
            // The key joins TitleControlPrefix + ItemTitle, which is passed to the init script as
            // one argument, with the node ID. The value is the ToString of the node's Category or
            // File.
            string key = Tree.TitleControlPrefix + Tree.Config.ItemTitle + node.ID;
            writer.AddAttribute("type", "hidden");
            writer.AddAttribute("id", key);
            writer.AddAttribute("name", key);
            if (node.IsCategoryNode)
            {
                writer.AddAttribute("value", node.Category.ToString());
            }
            else
            {
                writer.AddAttribute("value", node.File.ToString());
            }

            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }

        /// <summary>
        /// Only called when the parent carries a Category or File. It records the parent's ID under
        /// NamingPrefix + ParentControlSuffix + node ID.
        /// </summary>
        private void RenderNodeParentHiddenField(HtmlTextWriter writer, MediaLibraryNode node)
        {
            writer.AddAttribute("type", "hidden");
            writer.AddAttribute("id", Tree.NamingPrefix + Tree.Config.ParentControlSuffix + node.ID);
            writer.AddAttribute("name", Tree.NamingPrefix + Tree.Config.ParentControlSuffix + node.ID);
            writer.AddAttribute("value", Convert.ToString(node.Parent.ID));

            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }
        
        private void RenderCheckBox(HtmlTextWriter writer, MediaLibraryNode node)
        {
            writer.AddAttribute("type", "checkbox");
            writer.AddAttribute("name", Tree.SelectedControlPrefix + node.ID);
            writer.AddAttribute("id", Tree.SelectedControlPrefix + node.ID);

            // Clicking calls the tree object with this node's ID, using
            // TreeCheckItemScriptPattern.
            string script = string.Format(Tree.Config.TreeCheckItemScriptPattern,
                Tree.NamingPrefix + Tree.Config.TreeObjectSuffix, node.ID);
            writer.AddAttribute("onclick", script);

            // A checkbox is disabled only when it is checked, its parent is also selected and
            // DisableChildCheckboxes is on. For a depth-1 node the parent looked up is the root.
            if (NodeIsSelected(node))
            {
                writer.AddAttribute("checked", "checked");
                if (NodeIsSelected(node.Parent) && Tree.DisableChildCheckboxes)
                {
                    writer.AddAttribute("disabled", "disabled");
                }
            }

            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }

        private void RenderMainColumn(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            // The parent-ID field is written only when the parent has a Category or File.
            if (node.Parent.Category != null || node.Parent.File != null)
            {
                RenderNodeParentHiddenField(writer, node);
            }

            // The inner table carries PopupContainerClass, one of the image script's arguments. It
            // holds indent cells, expander cells and the value cell in a single row.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, this.Tree.MediaConfig.PopupContainerClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");

            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            RenderIndentGuides(writer, node, nodeDepth);
            RenderExpanderArea(writer, node, nodeDepth);

            RenderNodeValue(writer, node);

            // These four end tags close tr, tbody, the inner table and the outer td, in that
            // order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        private void RenderIndentGuides(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            // Despite its name, this flag is true when the parent is not the last of its siblings;
            // the guide class is then applied to every indent cell of the row.
            bool parentIsLast = nodeDepth > 1 && !NodeIsLast(node.Parent);

            // A node gets nodeDepth - 2 indent cells: depth 1 or 2 gets none, and depth 4 gets two
            // (guideDepth 1 and 2).
            for (int guideDepth = 1; guideDepth < nodeDepth - 1; guideDepth++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.IndentCellClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (parentIsLast)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.IndentGuideClass);
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.RenderEndTag();

                writer.RenderEndTag();
            }
        }

        private void RenderExpanderArea(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            RenderPreExpander(writer, node, nodeDepth);
            RenderExpander(writer, node);
        }

        private void RenderPreExpander(HtmlTextWriter writer, MediaLibraryNode node, int nodeDepth)
        {
            // Depth-1 rows have no pre-expander cell; deeper rows get one before the expander.
            if (nodeDepth <= 1)
            {
                return;
            }
            string className = GetPreExpanderClass(node);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, className);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        private string GetPreExpanderClass(MediaLibraryNode node)
        {
            // The last child of its parent gets "subitem-last-parent", others get "subitem1".
            // Children of the root always count as last.
            string className = NodeIsLast(node) ? "subitem-last-parent" : "subitem1";
            return className;
        }

        private void RenderExpander(HtmlTextWriter writer, MediaLibraryNode node)
        {          
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.MediaConfig.MediaExpanderClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            // The open-state field is written inside the expander cell, before the span that shows
            // the state.
            RenderIsOpenHiddenField(writer, node);
            
            writer.AddAttribute(HtmlTextWriterAttribute.Class, GetExpanderClass(node));
            writer.AddAttribute("id", string.Format("{0}{1}{2}", Tree.NamingPrefix, Tree.Config.ExpanderSuffix, node.ID));
            // Added before the span opens, so the click handler and cursor style go on the
            // expander span rather than the cell.
            RenderOnClickAttributes(writer, node);

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// File nodes get FileClass. Categories without children get DisabledCategoryClass. Other
        /// categories get OpenCategoryClass or ClosedCategoryClass, according to TreeState.
        /// </summary>
        private string GetExpanderClass(MediaLibraryNode node)
        {
            string result;
            if (!node.IsCategoryNode)
            {
                result = Tree.MediaConfig.FileClass;
            }
            else
            {
                if (!NodeHasChildren(node))
                {
                    result = Tree.MediaConfig.DisabledCategoryClass;
                }
                else
                {
                    result = NodeIsOpen(node) ? Tree.MediaConfig.OpenCategoryClass : Tree.MediaConfig.ClosedCategoryClass;
                }
            }
            return result;
        }

        private void RenderIsOpenHiddenField(HtmlTextWriter writer, MediaLibraryNode node)
        {
            writer.AddAttribute("type", "hidden");
            // The value is "1" when TreeState marks the node expanded and "0" otherwise, including
            // nodes absent from TreeState. The name is StateControlPrefix + node ID.
            writer.AddAttribute("value", NodeIsOpen(node) ? "1" : "0");
            writer.AddAttribute("name", Tree.StateControlPrefix + node.ID);
            writer.AddAttribute("id", Tree.StateControlPrefix + node.ID);

            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }

        private void RenderNodeValue(HtmlTextWriter writer, MediaLibraryNode node)
        {
            // The value cell gets the same click handling as the expander. Only file cells get
            // PopupTriggerClass, matching the image script's trigger argument.
            RenderOnClickAttributes(writer, node);
            if (!node.IsCategoryNode)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.MediaConfig.PopupTriggerClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (node.IsCategoryNode)
            {
                RenderCategoryNodeValue(writer, node);
            }
            else
            {
                RenderFileNodeValue(writer, node);
                RenderImagePopupLink(writer, node);
            }
            writer.RenderEndTag();
        }

        private void RenderCategoryNodeValue(HtmlTextWriter writer, MediaLibraryNode node)
        {
            // The title is passed through TextUtility.CutText before writing; a null title leaves
            // an empty span.
            if (node == null || node.Category == null)
            {
                return;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass);
            writer.RenderBeginTag("span");
            object value = node.Category.Title;
            if (value != null)
            {
                writer.Write(TextUtility.CutText(value.ToString()));
            }
            writer.RenderEndTag();
        }

        private void RenderFileNodeValue(HtmlTextWriter writer, MediaLibraryNode node)
        {
            if (node == null || node.File == null)
            {
                return;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass);
            writer.RenderBeginTag("span");
            object value = node.File.Title;
            if (value != null)
            {
                writer.Write(TextUtility.CutText(value.ToString()));
            }
            writer.RenderEndTag();
        }

        private void RenderImagePopupLink(HtmlTextWriter writer, MediaLibraryNode node)
        {
            if (node == null || node.File == null)
            {
                return;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, this.Tree.MediaConfig.ImageLinkClass);
            // The href comes from MediaFileThumbnailsProvider for this file, and the link text
            // from TextUtility.FormatText on its title. ImageLinkClass matches the image script's
            // third argument.
            writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Tree.MediaFileThumbnailsProvider.GetThumbnailPath(node.File));
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write(TextUtility.FormatText(node.File.Title));
            writer.RenderEndTag();
        }

        private void RenderOnClickAttributes(HtmlTextWriter writer, MediaLibraryNode node)
        {
            // There are three click behaviours. A node with children toggles expansion through the
            // tree object. A childless node posts back with EditActionTemplate formatted with its
            // ID when IsTreeItemClickable is set. Otherwise the click is forwarded to the node's
            // checkbox, SelectedControlPrefix + ID.
            writer.AddAttribute("style", "cursor: pointer;");
            if (NodeHasChildren(node))
            {
                writer.AddAttribute("onclick",
                                string.Format(Tree.Config.TreeExpandScriptPattern,
                                Tree.NamingPrefix + Tree.Config.TreeObjectSuffix, node.ID));
            }
            else if (Tree.IsTreeItemClickable)
            {
                writer.AddAttribute("onclick", Tree.GetPostBackEventReference(string.Format(
                                                                            Tree.Config.EditActionTemplate,
                                                                                   node.ID)));
                writer.AddAttribute("style", "cursor:pointer;");
            }
            else
            {
                writer.AddAttribute("onclick", string.Format(Config<JSConstants>.Current.ForceInputControlClickScriptPattern, Tree.SelectedControlPrefix + node.ID));
            }
        }

        /// <summary>
        /// For each visible column, the actions cell renders once for the node's File and once for
        /// its Category, whichever are non-null, each with its own click script.
        /// </summary>
        protected void RenderActionsColumn(HtmlTextWriter writer, MediaLibraryNode node)
        {
            if (Tree.ActionColumns == null || !Tree.ShowActionColumns)
            {
                return;
            }
            List<ActionColumn> visibleColumns = GetVisibleActionColumns();
            if (visibleColumns.Count == 0)
            {
                return;
            }

            // Uses the same hide conditions as RenderActionsColumnHeader, so rows and header keep
            // the same cell count.
            writer.AddAttribute("nowrap", "nowrap");
            writer.AddAttribute("class", Tree.Config.ActionsColumnCssClass);
            writer.RenderBeginTag("td");

            foreach (ActionColumn column in visibleColumns)
            {
                if (node.File != null)
                {
                    string onClickFile = this.GetOnClickScript(node, node.File, column);
                    column.RenderValue(node.File, writer, onClickFile);
                }
                if (node.Category != null)
                {
                    string onClickCategory = this.GetOnClickScript(node, node.Category, column);
                    column.RenderValue(node.Category, writer, onClickCategory);
                }
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// Returns null unless the column is active for the item. A clickable column's script is a
        /// postback with ActionTemplate formatted with the node ID; ClientClick is prepended and
        /// the confirmation template wraps it. An active non-clickable column instead forwards the
        /// click to the item's checkbox, but only while the checkbox column is shown.
        /// </summary>
        private string GetOnClickScript<T>(MediaLibraryNode node, T item, norteNia.Controls.Collections.GridColumns.BaseColumn column) where T : class, IBusinessObject, new()
        {
            string onClickScript = null;
            if (column.IsClickable && column.IsActive(item))
            {
                onClickScript = Tree.GetPostBackEventReference(string.Format(column.ActionTemplate, node.ID));

                if (!string.IsNullOrEmpty(column.ClientClick))
                {
                    onClickScript = column.ClientClick + onClickScript;
                }

                if (column.NeedConfirmation)
                {
                    onClickScript = string.Format(js.ConfirmationScriptTemplate, column.GetConfirmationText(item), onClickScript);
                }
            }
            else if (column.IsActive(item) && Tree.ShowCheckBoxColumn)
            {
                onClickScript = string.Format(Config<JSConstants>.Current.ForceInputControlClickScriptPattern, Tree.SelectedControlPrefix + item.PrimaryKeyValue);
            }
            return onClickScript;
        }

        /// <summary>
        /// A node whose parent is the root is always treated as last. Otherwise its ID is compared
        /// with the ID of the parent's final child; for children [4, 9, 15], only 15 is last.
        /// </summary>
        private bool NodeIsLast(MediaLibraryNode node)
        {
            MediaLibraryNode nodeParent = node.Parent;

            if (nodeParent == Tree.RootNode)
            {
                return true;
            }

            return node.ID == nodeParent.Children[nodeParent.Children.Count - 1].ID;
        }

        private static bool NodeHasChildren(MediaLibraryNode node)
        {
            return node.Children.Count > 0;
        }

        /// <summary>
        /// A node missing from TreeState counts as closed.
        /// </summary>
        private bool NodeIsOpen(MediaLibraryNode node)
        {
            int id = node.ID;
            bool result = false;

            var state = Tree.TreeState;
            if (state.ContainsKey(id))
            {
                result = state[id].IsExpanded;
            }
            return result;
        }

        private bool NodeIsSelected(MediaLibraryNode node)
        {
            return Tree.SelectedItems.ContainsKey(node.ID);
        }

        /// <summary>
        /// Walks up the ancestors, stopping before the root, and returns false if any of them is
        /// closed. Depth-1 nodes are therefore always visible. A depth-3 node is hidden when its
        /// depth-1 grandparent is closed, even if its parent is open.
        /// </summary>
        private bool NodeIsVisible(MediaLibraryNode node)
        {
            bool result = true;

            MediaLibraryNode current = node;

            while (current.Parent != Tree.RootNode)
            {
                current = current.Parent;

                if (!NodeIsOpen(current))
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
