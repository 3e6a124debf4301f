/*
 * Renders a tree of business objects as a flat HTML table with one row per node: an optional
 * check-box column, a title column with indent guides and expanders, and optional action columns.
 * RenderControl is the entry point. An empty root yields only a message span; otherwise it emits a
 * hidden selection field, then the table, then a start-up script. Rows are written depth-first
 * through the mutual recursion of RenderChildrenNodes and RenderNode. Element ids are built from
 * the tree's prefixes, configured suffixes and each node's primary key, and many of the same
 * pieces are handed to the client initialization script. Expansion, selection, disabled and active
 * state are all read from Tree while rendering, and this class declares no fields of its own.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections;
using norteNia.Core.Utilities;
using norteNia.Core.Model;
using norteNia.Controls.Collections.GridColumns;

namespace norteNia.Controls.Renderers
{
    public class TreeViewTableRenderer<T> : TreeViewBaseRenderer<T> where T : class, IBusinessObject, new()
    {
        #region Public Part
        /// <summary>
        /// Branches on whether the root has any children. With children it writes the hidden
        /// selection field, the table and the client script, then returns early. With none it
        /// writes only the empty message, and neither the hidden field nor the script is produced.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            if (Tree.RootNode.Childs.Count > 0)
            { 
                RenderItemsToDeleteField(writer);
                RenderNotEmptyTree(writer);
                RegisterStartUpScripts();
                return;
            }
            RenderEmptyTree(writer);            
        }
        #endregion
       
        #region Private Methods
        #region Rendering EmptyTree
        #region Rendering EmptyTree
        private void RenderEmptyTree(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(messages.ThereAreNoItemsMessage);
            writer.RenderEndTag();
        }
        #endregion
        #region RegisterStartUpScripts
        /// <summary>
        /// Builds the client initialization call by filling TreeInitializationScriptPattern with
        /// fifteen positional arguments, indices 0 to 14. Most of them are the same prefix and
        /// suffix combinations used to build element ids in this renderer, such as row, expander,
        /// parent-field, check-box, check-all and items-to-delete ids. If an id format changes
        /// here, the matching argument must change too, and reordering arguments breaks the
        /// pattern's placeholders.
        /// </summary>
        private void RegisterStartUpScripts()
        {
            string treeObjectName = Tree.NamingPrefix + Tree.Config.TreeObjectSuffix;
            string script = string.Format(Tree.Config.TreeInitializationScriptPattern,
                                                                        Environment.NewLine,
                                                                        Tree.NamingPrefix,
                                                                        Tree.TitleControlPrefix + Tree.Config.ItemTitle,
                                                                        Tree.Config.RowSuffix,
                                                                        Tree.Config.StateSuffix,
                                                                        Tree.Config.ExpanderSuffix,
                                                                        Tree.Config.ParentControlSuffix,
                                                                        Tree.SelectedControlPrefix,
                                                                        Tree.TitleControlPrefix + Tree.Config.ItemsToDelete,
                                                                        Tree.Config.CheckAll + Tree.SelectedControlPrefix,
                                                                        Tree.Config.ItemsToDeleteDelimeter,
                                                                        Tree.Config.ExpanderCssClass,
                                                                        Tree.SelectChildCheckboxes.ToString().ToLower(),
                                                                        Tree.DisableChildCheckboxes.ToString().ToLower(),
                                                                        treeObjectName);
            // The registration key is prefixed with NamingPrefix, so two trees on one page
            // register separate scripts.
            Tree.ClientScriptManager.RegisterStartUpScript(Tree.NamingPrefix + js.Initialization,
                                            script);
        }
        #endregion
        #region RenderItemsToDeleteField
        /// <summary>
        /// Writes a hidden input whose id and name equal the items-to-delete argument given to the
        /// initialization script. Its value is the delimited list of selected items, so the current
        /// selection is posted back with the form.
        /// </summary>
        private void RenderItemsToDeleteField(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);
            if (Tree.SelectedItems.Count == 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
            else
            {
                string s = GetSelectedItemsString();
                writer.AddAttribute(HtmlTextWriterAttribute.Value, s);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Joins the ToString of every selected item, in dictionary enumeration order, with
        /// ItemsToDeleteDelimeter. The format "{0}{2}{1}" places the delimiter between the
        /// accumulated text and the next item. For example, items A, B and C with ";" become "A",
        /// then "A;B", then "A;B;C".
        /// </summary>
        private string GetSelectedItemsString()
        {
            string result = string.Empty;
            foreach (KeyValuePair<int,T> item in Tree.SelectedItems)
            {
                if (string.IsNullOrEmpty(result))
                    result = item.Value.ToString();
                else
                    result = string.Format("{0}{2}{1}", result, item.Value, Tree.Config.ItemsToDeleteDelimeter);
            }
            return result;
        }
        #endregion
        #endregion
        #region Rendering NotEmptyTree
        #region RenderNotEmptyTree
        /// <summary>
        /// Opens the outer table and tbody, writes the header row, then the node rows. The root is
        /// passed with depth 0, so its direct children render at depth 1, which the row, expander
        /// and indent logic treat as top level.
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
        #endregion
        #region RenderHeader
        /// <summary>
        /// Cell order in the header (spacer, check box, title, actions) must match the order in
        /// RenderNode, or columns misalign.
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
        #region RenderNullColumn
        /// <summary>
        /// Shared by the header and every body row. The width, alt and src attributes are queued
        /// after the td is opened, so they land on the spacer img rather than the cell.
        /// </summary>
        private void RenderNullColumn(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.NullColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "3");
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ApplicationInstance.ApplicationPath + Tree.Config.SpacerImageUrl);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        #endregion
        #region RenderCheckBoxColumnHeader
        /// <summary>
        /// When every node's check box would be unusable, the check-all box is rendered disabled
        /// without name, id or click handler. Otherwise it calls the tree's client object to toggle
        /// all boxes. Attributes added after the td opens apply to the input.
        /// </summary>
        private void RenderCheckBoxColumnHeader(HtmlTextWriter writer)
        {
            if (!Tree.ShowCheckBoxColumn)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.CheckBoxColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (AllCheckBoxesAreDisabled)
                writer.AddAttribute("disabled", "disabled");
            else
            {
                string checkAll = string.Format(Tree.Config.TreeCheckAllScriptPattern,
                                                (Tree.NamingPrefix + Tree.Config.TreeObjectSuffix));
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, checkAll);
                writer.AddAttribute(HtmlTextWriterAttribute.Name, Tree.Config.CheckAll + Tree.SelectedControlPrefix);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, Tree.Config.CheckAll + Tree.SelectedControlPrefix);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        #endregion
        #region RenderDataColumnHeader
        /// <summary>
        /// The class is added after the td opens, so it styles the inner span holding the tree
        /// title, not the cell.
        /// </summary>
        private void RenderDataColumnHeader(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(Tree.Title);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        #endregion
        #region RenderActionColumnsHeader
        /// <summary>
        /// ActionColumns is tested for null before GetVisibleActionColumns enumerates it. These
        /// three conditions mirror RenderActionsColumn, so a header cell appears exactly when body
        /// rows get an actions cell. An empty configured header text falls back to html.WhiteSpace
        /// so the cell is not empty.
        /// </summary>
        private void RenderActionColumnsHeader(HtmlTextWriter writer)
        {
            if (Tree.ActionColumns == null || GetVisibleActionColumns().Count == 0 || !Tree.ShowActionColumns)
                return;
            string cssClass = Tree.Config.ActionColumnsHeaderCssClass;
            writer.AddAttribute("class", cssClass);
            writer.AddAttribute("width", "1%");
            writer.RenderBeginTag("td");
            string text = string.IsNullOrEmpty(Tree.Config.ActionColumnsHeader)
                                    ? html.WhiteSpace
                                    : Tree.Config.ActionColumnsHeader;
            writer.Write(text);
            writer.RenderEndTag();
        }
        #endregion
        #region GetVisibleActionColumns
        /// <summary>
        /// Filters ActionColumns to those with Visible set, preserving their order. Callers must
        /// ensure ActionColumns is not null.
        /// </summary>
        private List<ActionColumn> GetVisibleActionColumns()
        {
            List<ActionColumn> result = new List<ActionColumn>();
            foreach (ActionColumn column in Tree.ActionColumns)
            { 
                if (column.Visible)
                    result.Add(column);
            }
            return result;
        }
        #endregion
        #endregion
        #region Rendering ChildrenNodes
        /// <summary>
        /// Renders each child at parentDepth + 1. Together with RenderNode this forms a pre-order
        /// walk, so descendants follow their ancestor row directly in the flat table.
        /// </summary>
        private void RenderChildrenNodes(HtmlTextWriter writer, TreeNode<T> parent, int parentDepth)
        {
            foreach (TreeNode<T> child in parent.Childs)
            {
                RenderNode(writer, child, parentDepth+1);
            }
        }
        #region RenderNode
        /// <summary>
        /// Writes the node's own row and closes it before recursing, because rows cannot nest
        /// inside a table row.
        /// </summary>
        private void RenderNode(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            RenderRowAttributes(writer, node, nodeDepth);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            RenderNullColumn(writer);
            RenderCheckBoxColumn(writer, node);
            RenderMainColumn(writer, node, nodeDepth);
            RenderActionsColumn(writer, node);
            writer.RenderEndTag();
            RenderChildrenNodes(writer, node, nodeDepth);
        }
        #region RenderRowAttributes
        /// <summary>
        /// A row is hidden with display:none when any ancestor below the root is collapsed. The row
        /// id is NamingPrefix + RowSuffix + primary key, for example prefix "t1", suffix "Row" and
        /// key 42 give "t1Row42". Top-level rows, depth 1, get FirstDepthRowCssClass.
        /// </summary>
        private void RenderRowAttributes(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            if (!NodeIsVisible(node))
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:none;");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, string.Format("{0}{1}{2}", Tree.NamingPrefix,
                                                           Tree.Config.RowSuffix, node.Value.PrimaryKeyValue));
            string cssClass = nodeDepth == 1
                                  ? Tree.Config.FirstDepthRowCssClass
                                  : Tree.Config.RowCssClass;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
        }
        #endregion
        #region RenderCheckBoxColumn
        /// <summary>
        /// The cell is always emitted when the column is shown, keeping columns aligned. A disabled
        /// node leaves the cell empty. An enabled but unselectable node gets a disabled box with no
        /// name or id. A selectable node gets a hidden item field plus a live check box.
        /// </summary>
        private void RenderCheckBoxColumn(HtmlTextWriter writer, TreeNode<T> node)
        {
            if (!Tree.ShowCheckBoxColumn)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Class,
                                Tree.Config.CheckBoxColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (NodeIsEnabled(node))
            {
                if (!IsSelectable(node))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                    writer.RenderBeginTag(HtmlTextWriterTag.Input);
                    writer.RenderEndTag();
                }
                else
                {
                    RenderCheckBoxHiddenField(writer, node);
                    RenderCheckBox(writer, node);
                }
            }
            writer.RenderEndTag();
        }
        #region RenderCheckBoxHiddenField
        /// <summary>
        /// Hidden field named TitleControlPrefix + ItemTitle + key whose value is the item's
        /// ToString. It is written only for selectable, enabled nodes.
        /// </summary>
        private void RenderCheckBoxHiddenField(HtmlTextWriter writer, TreeNode<T> node)
        {
            string controlId = string.Format("{0}{1}{2}", Tree.TitleControlPrefix,
                                                         Tree.Config.ItemTitle, node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, controlId);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, controlId);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, node.Value.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        #endregion
        #region RenderNodeParentHiddenField
        /// <summary>
        /// Stores the parent's primary key under NamingPrefix + ParentControlSuffix + the node's
        /// key. RenderMainColumn calls it only when the parent has a value, so nodes whose parent
        /// carries no value get no such field.
        /// </summary>
        private void RenderNodeParentHiddenField(HtmlTextWriter writer, TreeNode<T> node)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Tree.NamingPrefix +
                                                            Tree.Config.ParentControlSuffix +
                                                            node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Tree.NamingPrefix +
                                                              Tree.Config.ParentControlSuffix +
                                                              node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(node.Parent.Value.PrimaryKeyValue));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        #endregion
        #region RenderCheckBox
        /// <summary>
        /// The id SelectedControlPrefix + key is also the target of the force-click scripts in
        /// RenderOnClickAttributes and GetOnClickScript. A selected box is checked. When its parent
        /// is also selected and DisableChildCheckboxes is set, it is disabled as well.
        /// </summary>
        private void RenderCheckBox(HtmlTextWriter writer, TreeNode<T> node)
        {
            string treeObjectName = Tree.NamingPrefix + Tree.Config.TreeObjectSuffix;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Tree.SelectedControlPrefix +
                                                              node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Tree.SelectedControlPrefix +
                                                            node.Value.PrimaryKeyValue);
            string onClcick = string.Format(Tree.Config.TreeCheckItemScriptPattern,
                                            treeObjectName,
                                            node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onClcick);
            if (NodeIsSelected(node))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                if (NodeIsSelected(node.Parent) && Tree.DisableChildCheckboxes)
                    writer.AddAttribute("disabled","disabled");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        #endregion
        #endregion
        #region RenderMainColumn
        /// <summary>
        /// Builds a nested borderless full-width table inside the title cell. Its single row holds
        /// the indent cells, the expander cells and the text cell in that order. The four closing
        /// tags unwind tr, tbody, table and the outer td.
        /// </summary>
        private void RenderMainColumn(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (node.Parent.Value != null)
                RenderNodeParentHiddenField(writer, node);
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
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        #region RenderIndentGuides
        /// <summary>
        /// Emits nodeDepth - 2 indent cells, none for depth 1 or 2. For example, depth 4 gives i =
        /// 1 and 2, so two cells. Every cell of a row shares one guide flag, which is set when the
        /// node is deeper than level 1 and its parent is not the last child of its own parent.
        /// </summary>
        private void RenderIndentGuides(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            bool parentalIndentGuide = nodeDepth > 1 && !NodeIsLast(node.Parent);
            for (int i = 1; i < nodeDepth-1; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.IndentCellClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (parentalIndentGuide)
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.IndentGuideClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }
        #endregion
        #region RenderExpanderArea
        private void RenderExpanderArea(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            RenderPreExpander(writer, node, nodeDepth);
            RenderExpander(writer, node, nodeDepth);
        }
        #region RenderPreExpander
        /// <summary>
        /// Top-level nodes get no connector cell. Deeper nodes get one whose class depends on
        /// having children and being the last sibling.
        /// </summary>
        private void RenderPreExpander(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            if (nodeDepth <= 1)
                return;
            string cssClass = GetPreExpanderClass(node);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Picks the connector class from two facts. A node with children gives
        /// "subitem-last-parent" if last and "subitem1" otherwise. A leaf gives "subitem-last" if
        /// last and "subitem2" otherwise.
        /// </summary>
        private string GetPreExpanderClass(TreeNode<T> node)
        {
            if (NodeHasChildren(node)) 
                return NodeIsLast(node) ? "subitem-last-parent" : "subitem1";
            return NodeIsLast(node) ? "subitem-last" : "subitem2";
        }
        #endregion
        #region RenderExpander
        /// <summary>
        /// The state field is written before any span attributes are queued, because queued
        /// attributes attach to the next begun tag and would otherwise land on the hidden input. A
        /// node with children gets an expander span with an id and click handler, marked open with
        /// ExpanderCssClass. A top-level leaf gets a span with DisabledExpanderClass. A deeper leaf
        /// gets only the hidden field.
        /// </summary>
        private void RenderExpander(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            if (NodeHasChildren(node) || nodeDepth == 1)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.ExpanderCellClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            RenderIsOpenHiddenField(writer, node);
            if (NodeHasChildren(node))
            {
                if (NodeIsOpen(node))
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.ExpanderCssClass);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, string.Format("{0}{1}{2}", Tree.NamingPrefix,
                                                               Tree.Config.ExpanderSuffix,
                                                               node.Value.PrimaryKeyValue));
                writer.AddAttribute("onclick", string.Format(Tree.Config.TreeExpandScriptPattern,
                                                             (Tree.NamingPrefix + Tree.Config.TreeObjectSuffix),
                                                             node.Value.PrimaryKeyValue));
            }
            else if (nodeDepth == 1)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.DisabledExpanderClass);
            if (NodeHasChildren(node) || nodeDepth == 1)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// Writes "1" or "0" under StateControlPrefix + key so the expansion state of every node,
        /// including leaves, is posted with the form.
        /// </summary>
        private void RenderIsOpenHiddenField(HtmlTextWriter writer, TreeNode<T> node)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, NodeIsOpen(node) ? "1" : "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Tree.StateControlPrefix + node.Value.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Tree.StateControlPrefix + node.Value.PrimaryKeyValue);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        #endregion
        #endregion
        #region RenderNodeValue
        /// <summary>
        /// RenderOnClickAttributes queues attributes for the td opened next. The displayed text is
        /// the property named by Tree.NodeProperty passed through TextUtility.CutText, and a null
        /// property leaves the span empty.
        /// </summary>
        private void RenderNodeValue(HtmlTextWriter writer, TreeNode<T> node)
        {
            RenderOnClickAttributes(writer, node);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            object value = node.Value.GetProperty(Tree.NodeProperty);
            if (value != null)
                writer.Write(TextUtility.CutText(value.ToString()));
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Clickable trees put a postback reference built from ItemClickActionTemplate and the
        /// primary key on the cell. The active item, matched by reference equality because T is a
        /// class, is shown bold. Otherwise a click on the text forwards to the row's check box, but
        /// only when that box is rendered live.
        /// </summary>
        private void RenderOnClickAttributes(HtmlTextWriter writer, TreeNode<T> node)
        {
            if (Tree.IsTreeItemClickable)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Tree.GetPostBackEventReference(
                    string.Format(Tree.Config.ItemClickActionTemplate, node.Value.PrimaryKeyValue)
                ));
                writer.AddAttribute("style", "cursor:pointer;");
                if (node.Value == Tree.ActiveItem)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
            }
            else
            {
                writer.AddAttribute("style", "cursor: default;");
                if (NodeIsEnabled(node) && (Tree.ShowCheckBoxColumn) && (IsSelectable(node)))
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, string.Format(
                       Constants.JSConstants.Current.ForceInputControlClickScriptPattern, 
                       Tree.SelectedControlPrefix + node.Value.PrimaryKeyValue)
                   );
            }
        }
        #endregion
        #region Rendering ActionsColumn
        /// <summary>
        /// Renders one nowrap cell holding every visible action column. Each column renders its own
        /// markup for the item, using the click script built for it.
        /// </summary>
        protected void RenderActionsColumn(HtmlTextWriter writer, TreeNode<T> node)
        {
            if (Tree.ActionColumns == null || !Tree.ShowActionColumns)
                return;
            List<ActionColumn> visibleColumns = GetVisibleActionColumns();
            if (visibleColumns.Count == 0)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.ActionsColumnCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            foreach (ActionColumn column in visibleColumns)
            {
                string onClickScript = GetOnClickScript(node.Value, column);
                column.RenderValue(node.Value, writer, onClickScript);
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// An active clickable column posts back with ActionTemplate formatted with the key. Any
        /// ClientClick script runs first, and when confirmation is needed the whole script is
        /// wrapped in the confirmation template. An active non-clickable column with the check-box
        /// column shown forwards the click to the row's check box. In every other case the result
        /// is null.
        /// </summary>
        private string GetOnClickScript(T item, BaseColumn column)
        {
            string result = null;
            if (column.IsClickable && column.IsActive(item))
            {
                result = Tree.GetPostBackEventReference(
                    string.Format(column.ActionTemplate, item.PrimaryKeyValue)
                );
                if (!string.IsNullOrEmpty(column.ClientClick))
                    result = column.ClientClick + result;
                if (column.NeedConfirmation)
                    result = string.Format(js.ConfirmationScriptTemplate, column.GetConfirmationText(item), result);
            }
            else if(column.IsActive(item) && Tree.ShowCheckBoxColumn)
                result = string.Format(Constants.JSConstants.Current.ForceInputControlClickScriptPattern, 
                                         Tree.SelectedControlPrefix + item.PrimaryKeyValue);
            return result;
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region Utitilty Methods
        /// <summary>
        /// Children of the root always count as last. Otherwise the node is compared by primary key
        /// with the final entry in its parent's child list.
        /// </summary>
        private bool NodeIsLast(TreeNode<T> node)
        {
            TreeNode<T> parent = node.Parent;
            if (parent == Tree.RootNode)
                return true;
            return (node.Value.PrimaryKeyValue == parent.Childs[parent.Childs.Count - 1].Value.PrimaryKeyValue);
        }

        private static bool NodeHasChildren(TreeNode<T> node)
        {
            return (node.Childs.Count>0);
        }

        /// <summary>
        /// Looks the node's key up in Tree.TreeState, and a node with no stored state counts as
        /// collapsed. Reading PrimaryKeyValue.Value requires the key to be set.
        /// </summary>
        private bool NodeIsOpen(TreeNode<T> node)
        {
            int id = node.Value.PrimaryKeyValue.Value;
            bool isOpen = false;
            if (Tree.TreeState.ContainsKey(id))
                isOpen = Tree.TreeState[id].IsExpanded;
            return isOpen;
        }

        /// <summary>
        /// A node with a null value, checked for the parent of a top-level node, is tested under
        /// key 0.
        /// </summary>
        private bool NodeIsSelected(TreeNode<T> node)
        {
            int key = (node.Value == null) ? 0 : node.Value.PrimaryKeyValue.Value;
            return Tree.SelectedItems.ContainsKey(key);
        }

        private bool NodeIsEnabled(TreeNode<T> node)
        {
            return !(Tree.DisabledItems.Contains(node.Value.PrimaryKeyValue));
        }

        private bool IsSelectable(TreeNode<T> node)
        {
            return Tree.IsSelectable(node.Value);
        }

        /// <summary>
        /// Walks up from the node, stopping before the root, and returns false if any ancestor is
        /// collapsed. Top-level nodes are therefore always visible. The loop keeps walking after
        /// the first closed ancestor, but the result cannot change back to true.
        /// </summary>
        private bool NodeIsVisible(TreeNode<T> node)
        {
            bool result = true;
            TreeNode<T> parent = node;
            while (parent.Parent != Tree.RootNode)
            {
                parent = parent.Parent;
                if (!NodeIsOpen(parent))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// A subtree counts as fully disabled when the node itself is disabled or unselectable and
        /// every child subtree is also fully disabled.
        /// </summary>
        private bool CheckBoxesAreDisabled(TreeNode<T> node)
        {
            if (NodeIsEnabled(node) && (IsSelectable(node)))
                return false;
            return ChildCheckBoxesAreDisabled(node);
        }
        /// <summary>
        /// Returns false at the first child subtree with a usable check box. A node with no
        /// children yields true.
        /// </summary>
        private bool ChildCheckBoxesAreDisabled(TreeNode<T> node)
        {
            foreach (TreeNode<T> child in node.Childs)
            {
                if (!CheckBoxesAreDisabled(child))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the recursive check to all root children to decide whether the header check-all
        /// box is rendered disabled.
        /// </summary>
        private bool AllCheckBoxesAreDisabled
        {
            get { return ChildCheckBoxesAreDisabled(Tree.RootNode); }
        }
        #endregion
        #endregion
        #endregion
    }
}
