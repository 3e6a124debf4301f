/*
 * Renders a tree of entities as one HTML table in which every node is a row, along with optional
 * checkbox and action columns. It also registers a client script that drives expanding, collapsing
 * and checking. Control runs from RenderControl into RenderNotEmptyTree, which writes the header
 * and then recurses through RenderChildrenNodes and RenderNode. Each row is built from a spacer
 * cell, a checkbox cell, the main cell and an actions cell. Element ids are built from the Tree's
 * prefixes and config suffixes plus the node ID, and the same prefixes go into the init script so
 * the client code can find rows, expanders, state fields and checkboxes. Open state comes from
 * Tree.TreeState and selection comes from Tree.SelectedItems.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using norteNia.Controls.Collections.TreeColumns;
using norteNia.Core.Constants;
using norteNia.Core.Model;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// Renders an AbstractTreeView whose items have int IDs. Those IDs build every per-node element
    /// id and key the selected, disabled and open-state lookups.
    /// </summary>
    public class AbstractTreeViewRenderer<T>: AbstractControlRenderer where T : IEntity<int>
    {

        /// <summary>
        /// Must be set before RenderControl, because every method reads its prefixes, config, state
        /// and selection from it.
        /// </summary>
        public AbstractTreeView<T> Tree {get; set;}

        public override void RenderControl(HtmlTextWriter writer)
        {
            // An empty root produces only the no-items span, so no hidden fields, table or startup
            // script are written in that case.
            if (Tree.RootNode.Childs.Count > 0)
            {
                RenderItemsToDeleteField(writer);
                RenderNotEmptyTree(writer);
                // The script is given the same prefixes and suffixes used for the ids in the
                // markup just written, which lets it locate those elements.
                RegisterStartUpScripts ();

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
            // This is the same name that the check-all, item-check and expander onclick patterns
            // format in, so those handlers reach the object this script sets up.
            string treeObjectName = Tree.NamingPrefix + Tree.Config.TreeObjectSuffix;

            string scriptPattern = Tree.Config.TreeInitializationScriptPattern;
            // Arguments are positional: index 0 is a newline used for layout and index 14 is the
            // tree object name, and the pattern must use the indexes in this order. Booleans are
            // lower-cased so they read as true and false literals in script.
            string script = string.Format(scriptPattern,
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

            // The key includes the tree's naming prefix, so each tree on a page gets its own
            // registration.
            Tree.ClientScriptManager.RegisterStartUpScript (Tree.NamingPrefix + js.Initialization,  script );
        }


        private void RenderItemsToDeleteField(HtmlTextWriter writer)
        {
            // Hidden input whose id is also passed to the init script. It carries the currently
            // selected items joined by ItemsToDeleteDelimeter, or is empty when nothing is
            // selected.
            writer.AddAttribute( "type" ,"hidden");
            writer.AddAttribute( "id" , Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);
            writer.AddAttribute( "name" , Tree.TitleControlPrefix + Tree.Config.ItemsToDelete);
            if (Tree.SelectedItems.Count == 0)
            {
               writer.AddAttribute( "value" , string.Empty);
            }
            else
            {
                string selectedItemsString = GetSelectedItemsString();
                writer.AddAttribute("value", selectedItemsString);
            }
            writer.RenderBeginTag("input");
            writer.RenderEndTag();
        }

        private string GetSelectedItemsString()
        {
            string selectedItemsString = string.Empty;
            // Joins each selected item's ToString with the delimiter. For example, items rendering
            // as "4" and "9" with delimiter "," give "4,9".
            foreach (KeyValuePair<int, T> item in Tree.SelectedItems)
            {
                if (string.IsNullOrEmpty(selectedItemsString))
                {
                    selectedItemsString = item.Value.ToString();
                }
                else
                {
                    // Placeholder {2} is the delimiter, placed between the text built so far ({0})
                    // and the new item ({1}).
                    selectedItemsString = string.Format("{0}{2}{1}", selectedItemsString, item.Value, Tree.Config.ItemsToDeleteDelimeter);
                }
            }
            return selectedItemsString;
        }

        private void RenderNotEmptyTree(HtmlTextWriter writer)
        {
            // Attributes are queued before RenderBeginTag, which attaches them to the table tag
            // that opens next.
            writer.AddAttribute( HtmlTextWriterAttribute.Class, Tree.Config.TreeCssClass );
            writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing , "0" );
            writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding , "0" );

            writer.RenderBeginTag( HtmlTextWriterTag.Table );
            writer.RenderBeginTag( HtmlTextWriterTag.Tbody );

            RenderHeader( writer );
            // Starting the root at depth 0 puts its direct children at depth 1, the depth that the
            // first-level row, expander and pre-expander rules test for.
            RenderChildrenNodes( writer , Tree.RootNode , 0 );
            writer.RenderEndTag();

            writer.RenderEndTag();

        }


        /// <summary>
        /// The header row mirrors the body row's columns: a spacer cell, an optional checkbox cell
        /// and a title cell. It adds an empty actions header only when the tree has actions, under
        /// the same test RenderActions uses.
        /// </summary>
        protected virtual void RenderHeader( HtmlTextWriter writer )
        {
            writer.AddAttribute( HtmlTextWriterAttribute.Class, Tree.Config.HeaderCssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Tr );

            RenderNullColumn( writer );
            RenderCheckBoxColumnHeader( writer );
            RenderDataColumnHeader( writer );
            if (Tree.Actions.Count > 0)
            {
                RenderHeaderColumn( writer , string.Empty, norteNia.Core.Config.Constants.Config<TreeControlConfig>.Current.ActionColumnsHeaderCssClass);
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// Narrow cell holding a 3-pixel spacer image, written first in the header and in every
        /// row.
        /// </summary>
        protected virtual void RenderNullColumn( HtmlTextWriter writer )
        {
            writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.NullColumnCssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Td  );

                writer.AddAttribute( HtmlTextWriterAttribute.Width , "3" );
                writer.AddAttribute( HtmlTextWriterAttribute.Alt , string.Empty );
                writer.AddAttribute( HtmlTextWriterAttribute.Src , ApplicationInstance.ApplicationPath + Tree.Config.SpacerImageUrl );
                writer.RenderBeginTag( HtmlTextWriterTag.Img );
                writer.RenderEndTag();

            writer.RenderEndTag();
        }

        protected virtual void RenderCheckBoxColumnHeader( HtmlTextWriter writer )
        {
            if (!Tree.ShowCheckBoxColumn)
            {
                return;
            }

            writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.CheckBoxColumnCssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Td );

            // When no node anywhere has a live checkbox, the check-all box is rendered disabled
            // and gets no onclick, name or id.
            if (AllCheckBoxesAreDisabled)
            {
                writer.AddAttribute("disabled", "disabled");
            }
            else
            {
                // Placeholder {0} is the tree object name, the same one the init script creates.
                string onClickAttributeValue = string.Format(Tree.Config.TreeCheckAllScriptPattern, Tree.NamingPrefix + Tree.Config.TreeObjectSuffix);
                writer.AddAttribute( "onclick" , onClickAttributeValue );
                writer.AddAttribute( "name" , Tree.Config.CheckAll + Tree.SelectedControlPrefix );
                writer.AddAttribute( "id" , Tree.Config.CheckAll + Tree.SelectedControlPrefix );
            }
            writer.AddAttribute( HtmlTextWriterAttribute.Type, "checkbox" );
            writer.RenderBeginTag( HtmlTextWriterTag.Input );
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        protected virtual void RenderDataColumnHeader( HtmlTextWriter writer )
        {
            RenderHeaderColumn( writer , Tree.Title );
        }


        /// <summary>
        /// This overload gives the td no class. TextCssClass is queued after the td opens, so it
        /// lands on the inner span.
        /// </summary>
        protected virtual void RenderHeaderColumn( HtmlTextWriter writer , string text )
        {
            writer.RenderBeginTag( HtmlTextWriterTag.Td );
             writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.TextCssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Span );
            writer.Write( text );
            writer.RenderEndTag();
            writer.RenderEndTag();
        }


        /// <summary>
        /// Here cssClass goes on the td, while TextCssClass again goes on the span.
        /// </summary>
        protected virtual void RenderHeaderColumn( HtmlTextWriter writer , string text, string cssClass)
        {
            writer.AddAttribute( HtmlTextWriterAttribute.Class , cssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Td );
             writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.TextCssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Span );
            writer.Write( text );
            writer.RenderEndTag();
            writer.RenderEndTag();
        }


        /// <summary>
        /// Renders each child one level deeper than its parent; the recursion continues through
        /// RenderNode.
        /// </summary>
        private void RenderChildrenNodes( HtmlTextWriter writer, TreeNode<T> parent, int parentDepth)
        {
            foreach ( TreeNode<T> node in parent.Childs )
            {
                RenderNode( writer, node, parentDepth+1);
            }
        }


        /// <summary>
        /// Closes this node's row before rendering its descendants, so the whole tree becomes a
        /// flat, depth-first list of sibling tr elements in one tbody. Nesting shows only through
        /// indent cells, classes and ids.
        /// </summary>
        protected virtual void RenderNode( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {
            RenderRowAttributes(writer, node, nodeDepth);
            writer.RenderBeginTag( HtmlTextWriterTag.Tr );

            RenderNullColumn(writer);

            RenderCheckBoxColumn(writer, node);

            RenderMainColumn( writer , node, nodeDepth );

            writer.RenderEndTag();

            RenderChildrenNodes(writer, node, nodeDepth );
        }


        /// <summary>
        /// Queues the id, class and optional hidden style for the next tr. The row id is
        /// NamingPrefix + RowSuffix + ID, and the init script receives the same RowSuffix.
        /// </summary>
        protected virtual void RenderRowAttributes(HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {
            if (!NodeIsVisible( node) )
            {
                  writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:none;");
            }
            writer.AddAttribute( "id", string.Format( "{0}{1}{2}" , Tree.NamingPrefix , Tree.Config.RowSuffix , node.Value.ID ) );
            // Depth 1 means a direct child of the root.
            string cssClass = nodeDepth == 1 ? Tree.Config.FirstDepthRowCssClass : Tree.Config.RowCssClass;

            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
        }


        /// <summary>
        /// When the column is shown there are three outcomes. A disabled node gets an empty cell,
        /// an enabled node with ShowCheckBox true gets a hidden value field plus a live checkbox,
        /// and an enabled node where an override of ShowCheckBox returns false gets a disabled
        /// checkbox with no name or id.
        /// </summary>
        protected virtual  void RenderCheckBoxColumn( HtmlTextWriter writer , TreeNode<T> node )
        {
            if ( !Tree.ShowCheckBoxColumn )
            {
                return;
            }
            writer.AddAttribute( HtmlTextWriterAttribute.Class, Tree.Config.CheckBoxColumnCssClass);
            writer.RenderBeginTag( HtmlTextWriterTag.Td );

            if (NodeIsEnabled( node ) )
            {
                if (ShowCheckBox( node ) )
                {
                    RenderCheckBoxHiddenField( writer, node );
                    RenderCheckBox( writer, node );
                }
                else
                {
                    writer.AddAttribute( "type" , "checkbox" );
                    writer.AddAttribute( "disabled" , "disabled" );
                    writer.RenderBeginTag( "input" );
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// The id TitleControlPrefix + ItemTitle + ID uses the prefix the init script receives, and
        /// the value is the item's ToString.
        /// </summary>
        private void RenderCheckBoxHiddenField( HtmlTextWriter writer, TreeNode<T> node )
        {
            string hiddenFieldID = Tree.TitleControlPrefix + Tree.Config.ItemTitle + node.Value.ID;
            writer.AddAttribute( "type" , "hidden" );
            writer.AddAttribute( "id" , hiddenFieldID );
            writer.AddAttribute( "name" , hiddenFieldID );
            writer.AddAttribute( "value" , node.Value.ToString() );
            writer.RenderBeginTag( "input" );
            writer.RenderEndTag();
        }


        /// <summary>
        /// Stores the parent's ID under NamingPrefix + ParentControlSuffix + ID, the suffix the
        /// init script also receives. It is called only when the parent has a Value.
        /// </summary>
        private void RenderNodeParentHiddenField( HtmlTextWriter writer, TreeNode<T> node)
        {
            writer.AddAttribute( "type" , "hidden" );
            writer.AddAttribute( "id" , Tree.NamingPrefix + Tree.Config.ParentControlSuffix + node.Value.ID );
            writer.AddAttribute( "name" , Tree.NamingPrefix + Tree.Config.ParentControlSuffix + node.Value.ID );
            writer.AddAttribute( "value" , Convert.ToString( node.Parent.Value.ID ) );
            writer.RenderBeginTag( "input" );
            writer.RenderEndTag();
        }


        protected virtual void RenderCheckBox( HtmlTextWriter writer , TreeNode<T> node )
        {
            writer.AddAttribute( "type" , "checkbox" );
            // The name and id SelectedControlPrefix + ID are the target that
            // RenderOnClickAttributes forces a click on.
            writer.AddAttribute( "name" , Tree.SelectedControlPrefix + node.Value.ID );
            writer.AddAttribute( "id" , Tree.SelectedControlPrefix + node.Value.ID  );

            string onClickAttributeValue = string.Format(Tree.Config.TreeCheckItemScriptPattern, Tree.NamingPrefix + Tree.Config.TreeObjectSuffix, node.Value.ID);
            writer.AddAttribute( "onclick" ,  onClickAttributeValue);

            // The box is checked when the node's ID is in SelectedItems. It is also disabled only
            // when the parent is selected too and DisableChildCheckboxes is set. For first-level
            // nodes the root's Value is checked, and a null Value is looked up as ID 0.
            if (NodeIsSelected( node ) )
            {
                writer.AddAttribute( "checked" , "checked" );
                if ( (NodeIsSelected(node.Parent) ) && Tree.DisableChildCheckboxes )
                {
                    writer.AddAttribute("disabled", "disabled");
                }
            }
            writer.RenderBeginTag( "input" );
            writer.RenderEndTag();
        }


        /// <summary>
        /// Writes the main content cell, then the actions cell, both inside this node's row.
        /// </summary>
        protected virtual  void RenderMainColumn( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {

            RenderMainColumnContent( writer, node, nodeDepth);
            RenderActions( writer , node );

        }

        /// <summary>
        /// The parent hidden field sits inside the main td. A nested full-width table then lays out
        /// the indent cells, expander cells and title in a single row.
        /// </summary>
        protected virtual void RenderMainColumnContent( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {
            writer.RenderBeginTag( HtmlTextWriterTag.Td );
            if ( node.Parent.Value != null)
            {
                RenderNodeParentHiddenField(writer, node);
            }
            writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing , "0" );
            writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding , "0" );
            writer.AddAttribute( HtmlTextWriterAttribute.Border , "0" );
            writer.AddAttribute( HtmlTextWriterAttribute.Width , "100%" );
            writer.RenderBeginTag( HtmlTextWriterTag.Table );

            writer.RenderBeginTag( HtmlTextWriterTag.Tbody );
            writer.RenderBeginTag( HtmlTextWriterTag.Tr );


            RenderIndentGuides( writer, node, nodeDepth );
            RenderExpanderArea( writer, node,  nodeDepth );
            RenderNodeValue( writer, node );

            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            // The four end tags close tr, tbody, the nested table and the outer td, in that order.
            writer.RenderEndTag();
        }

        private void RenderActions(HtmlTextWriter writer, TreeNode<T> node)
        {
            // No actions cell is written when the tree has no actions, keeping rows aligned with
            // the header.
            if (Tree.Actions.Count > 0)
            {
                writer.AddAttribute( HtmlTextWriterAttribute.Class, TreeControlConfig.Current.ActionsColumnCssClass);
                writer.RenderBeginTag( HtmlTextWriterTag.Td );
                foreach ( TreeAction<T> action in Tree.Actions )
                {
                    RenderAction(writer, action, node.Value);
                }
                writer.RenderEndTag();
            }
        }


        /// <summary>
        /// Actions that are not applicable produce nothing, so rows can carry different numbers of
        /// icons. Each action is a blank image styled by its class: enabled ones get the postback
        /// onclick and an optional tooltip, and disabled ones get only DisabledCssClass.
        /// </summary>
        protected virtual void RenderAction(HtmlTextWriter writer, TreeAction<T> action, T item  )
        {
            if (action.Applicatable(item))
            {
                writer.AddAttribute( HtmlTextWriterAttribute.Src , ApplicationInstance.ApplicationPath + GridConfig.Current.BlankImagePath );
                writer.AddAttribute( HtmlTextWriterAttribute.Alt , action.Title );
                if (action.Enabled(item))
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Onclick  , GetActionScript(action,  item));
                    writer.AddAttribute( HtmlTextWriterAttribute.Class , action.CssClass );
                    if (!string.IsNullOrEmpty(action.Description) && ApplicationInstance.Instance.ToolTipProvider != null)
                    {
                        ApplicationInstance.Instance.ToolTipProvider.AddToolTip( writer , action.Description );
                    }
                }
                else
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Class , action.DisabledCssClass );
                }
                writer.RenderBeginTag( HtmlTextWriterTag.Img );
                writer.RenderEndTag();
            }
        }


        /// <summary>
        /// Emits nodeDepth - 2 indent cells. Depth 4 runs i = 1 and 2, giving two cells, while
        /// depths 1 and 2 give none. All cells share one guide decision, taken from whether the
        /// parent is the last child.
        /// </summary>
        private void RenderIndentGuides( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {
            bool parentIsNotLast = nodeDepth > 1 && !NodeIsLast(node.Parent);
            for ( int i = 1 ; i < nodeDepth - 1 ; i++ )
            {
                writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.IndentCellClass );
                writer.RenderBeginTag( HtmlTextWriterTag.Td );
                if ( parentIsNotLast )
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.IndentGuideClass );
                }
                writer.RenderBeginTag( HtmlTextWriterTag.Span );
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }


        /// <summary>
        /// Writes the pre-expander cell, which appears only below the first level, and then the
        /// expander cell.
        /// </summary>
        private void RenderExpanderArea( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {

            RenderPreExpander( writer, node, nodeDepth );
            RenderExpander( writer, node, nodeDepth );
        }


        private void RenderPreExpander( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth)
        {
            if (nodeDepth <= 1)
            //no pre-expander is rendered for handling the first-depth items
            {
                return;
            }

            string cssClass = GetPreExpanderClass(node);
            writer.AddAttribute( HtmlTextWriterAttribute.Class , cssClass );
            writer.RenderBeginTag( HtmlTextWriterTag.Td );

            writer.RenderBeginTag( HtmlTextWriterTag.Span );
            writer.RenderEndTag();

            writer.RenderEndTag();
        }


        /// <summary>
        /// Picks a connector class from two facts: whether the node has children and whether it is
        /// the last child. For example, a last-child leaf gets subitem-last and a parent that is
        /// not last gets subitem1.
        /// </summary>
        private string GetPreExpanderClass(TreeNode<T> node)
        {
            string cssClass;

            if (NodeHasChildren(node))
            {
                cssClass = NodeIsLast(node) ? "subitem-last-parent" : "subitem1";
            }
            else
            {
                cssClass = NodeIsLast(node) ? "subitem-last" : "subitem2";
            }
            return cssClass;
        }


        /// <summary>
        /// The td is always written. A parent node gets a clickable span whose id uses
        /// ExpanderSuffix, and a first-level leaf gets a span with DisabledExpanderClass. Deeper
        /// leaves get only the state field.
        /// </summary>
        private void RenderExpander( HtmlTextWriter writer, TreeNode<T> node, int nodeDepth )
        {

            if (NodeHasChildren(node) || nodeDepth == 1)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Tree.Config.ExpanderCellClass);
            }
            writer.RenderBeginTag( HtmlTextWriterTag.Td );

            // Written before the span attributes are queued; queuing them first would attach them
            // to this hidden input instead.
            RenderIsOpenHiddenField( writer, node );

            if (NodeHasChildren(node) )
            {
                if (NodeIsOpen(node) )
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.ExpanderCssClass );
                }
                writer.AddAttribute( "id" , string.Format( "{0}{1}{2}",Tree.NamingPrefix,  Tree.Config.ExpanderSuffix, node.Value.ID ) );
                writer.AddAttribute( "onclick" , string.Format(Tree.Config.TreeExpandScriptPattern, Tree.NamingPrefix + Tree.Config.TreeObjectSuffix, node.Value.ID ));
            }
            else if (nodeDepth == 1)
            {
                   writer.AddAttribute( HtmlTextWriterAttribute.Class , Tree.Config.DisabledExpanderClass );
            }

            // Uses the same test as the attribute branches above, so every queued attribute is
            // consumed by this span and none carry over to the next tag.
            if (NodeHasChildren(node) || nodeDepth == 1 )
            {
                writer.RenderBeginTag( HtmlTextWriterTag.Span );
                writer.RenderEndTag();
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// The value is "1" when TreeState marks the node expanded and "0" otherwise, including
        /// nodes absent from TreeState. It is stored under StateControlPrefix + ID.
        /// </summary>
        private void RenderIsOpenHiddenField( HtmlTextWriter writer, TreeNode<T> node)
        {
            writer.AddAttribute( "type" , "hidden" );
            writer.AddAttribute( "value" , NodeIsOpen(node) ? "1" : "0" );
            writer.AddAttribute( "name" , Tree.StateControlPrefix + node.Value.ID  );
            writer.AddAttribute( "id" , Tree.StateControlPrefix + node.Value.ID );
            writer.RenderBeginTag( "input" );
            writer.RenderEndTag();
        }


        /// <summary>
        /// Onclick and cursor attributes are queued before the td opens, so they sit on the title
        /// td. A null or empty title leaves the span empty; any other title is passed through
        /// CutText.
        /// </summary>
        protected virtual void RenderNodeValue(HtmlTextWriter writer, TreeNode<T> node)
        {
            RenderOnClickAttributes(writer, node);

            writer.RenderBeginTag( HtmlTextWriterTag.Td );
                writer.AddAttribute( HtmlTextWriterAttribute.Class, Tree.Config.TextCssClass );
                writer.RenderBeginTag( "span" );

                string nodeTitle = node.Value.EntityTitle;
                if (!string.IsNullOrEmpty(nodeTitle))
                {
                    writer.Write( nodeTitle.CutText() );
                }

            writer.RenderEndTag();

            writer.RenderEndTag();
        }


        protected virtual void RenderOnClickAttributes(HtmlTextWriter writer, TreeNode<T> node)
        {
            if (Tree.IsTreeItemClickable)
            {
                // A clickable tree posts back with ItemClickActionTemplate formatted with the node
                // ID.
                writer.AddAttribute ("onclick", Tree.GetPostBackEventReference(string.Format(Tree.Config.ItemClickActionTemplate, node.Value.ID)));
                writer.AddAttribute ("style", "cursor:pointer;");
                // The node is shown bold when it is the active item: either both are null, or the
                // node's Value Equals ActiveItem.
                if ( (Tree.ActiveItem == null && node.Value == null) || (node.Value != null && node.Value.Equals(Tree.ActiveItem)))
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
                }
            }
            else
            {
                writer.AddAttribute ("style", "cursor: default;");
                // These are the same conditions under which RenderCheckBoxColumn writes a live
                // checkbox, so the forced click has a target with id SelectedControlPrefix + ID.
                if (NodeIsEnabled(node) && Tree.ShowCheckBoxColumn && ShowCheckBox(node))
                {
                    writer.AddAttribute("onclick", 
                                        string.Format(Constants.JSConstants.Current.ForceInputControlClickScriptPattern, Tree.SelectedControlPrefix + node.Value.ID));
                }
            }
        }

        /// <summary>
        /// Children of the root always count as last. Other nodes compare their ID with the ID of
        /// the parent's final child.
        /// </summary>
        protected virtual bool NodeIsLast( TreeNode<T> node )
        {
            TreeNode<T> parentNode = node.Parent;
            if ( parentNode == Tree.RootNode )
            {
                return true;
            }
            return ( node.Value.ID == parentNode.Childs[ parentNode.Childs.Count - 1 ].Value.ID );
        }

        protected virtual bool NodeHasChildren( TreeNode<T> node )
        {
            return ( node.Childs.Count > 0 );
        }

        /// <summary>
        /// Nodes missing from TreeState are treated as collapsed.
        /// </summary>
        protected virtual bool NodeIsOpen( TreeNode<T> node )
        {
            int nodeID = node.Value.ID;
            bool nodeIsOpen = false;
            if (Tree.TreeState.ContainsKey(nodeID))
            {
                nodeIsOpen = Tree.TreeState[nodeID].IsExpanded;
            }
            return nodeIsOpen;
        }


        /// <summary>
        /// A node without a Value is looked up as ID 0.
        /// </summary>
        protected virtual bool NodeIsSelected(TreeNode<T> node)
        {
            int nodeId;
            if (node.Value == null)
            {
                nodeId = 0;
            }
            else
            {
                nodeId = node.Value.ID;
            }
            return Tree.SelectedItems.ContainsKey(nodeId);
        }

        protected virtual bool NodeIsEnabled(TreeNode<T> node)
        {
            // DisabledItems holds nullable ints, so the ID is wrapped before the lookup.
            return !Tree.DisabledItems.Contains(new int?(node.Value.ID));
        }

        /// <summary>
        /// The base version just follows ShowCheckBoxColumn. Overrides can hide single checkboxes,
        /// which RenderCheckBoxColumn then shows disabled.
        /// </summary>
        protected virtual bool ShowCheckBox ( TreeNode<T> node )
        {
            return Tree.ShowCheckBoxColumn;
        }

        /// <summary>
        /// Checks every ancestor below the root but not the node itself. A depth-3 node is visible
        /// only if both its parent and grandparent are open, and first-level nodes are always
        /// visible.
        /// </summary>
        protected virtual bool NodeIsVisible( TreeNode<T> node )
        {
            bool isOpen = true;
            TreeNode<T> parentNode = node;
            while (parentNode.Parent != Tree.RootNode)
            {
                parentNode = parentNode.Parent;
                if ( !NodeIsOpen( parentNode ) )
                {
                    isOpen = false;
                }
            }
            return isOpen;
        }


        /// <summary>
        /// A subtree counts as disabled unless its node, or some descendant, has an enabled and
        /// shown checkbox. The search stops at the first such node.
        /// </summary>
        private bool CheckBoxesAreDisabled(TreeNode<T> node)
        {
            if(NodeIsEnabled(node) && ShowCheckBox(node))
            {
                return false;
            }
            else
            {
                return ChildCheckBoxesAreDisabled(node);
            }
        }

        private bool ChildCheckBoxesAreDisabled(TreeNode<T> node)
        {
            foreach (var child in node.Childs)
            {
                if (!CheckBoxesAreDisabled(child))
                {
                    return false;
                }
            }
            return true;
        }

        private bool AllCheckBoxesAreDisabled
        {
            // Checked over the root's children; with no children this is true.
            get { return ChildCheckBoxesAreDisabled(Tree.RootNode); }
        }


        /// <summary>
        /// Builds a postback call from ActionTemplate formatted with the item ID. When the action
        /// supplies a confirmation message, ConfirmationScriptTemplate wraps it, with {0} as the
        /// message and {1} as the call.
        /// </summary>
        protected virtual string GetActionScript(TreeAction<T> action,  T item )
        {
            string actionUrl = Tree.GetPostBackEventReference(string.Format(action.ActionTemplate,  item.ID ));
            string confirmationMessage = action.GetConfirmationMessage(item);
            if (!string.IsNullOrEmpty(confirmationMessage))
            {
                actionUrl = string.Format(js.ConfirmationScriptTemplate, confirmationMessage, actionUrl);
            }
            return actionUrl;
        }



    }
}
