/*
 * Holds business objects of one type as an in-memory tree. An item's parent is the node whose
 * primary key equals the item's RelatedPropertyName value, and items whose value is null sit under
 * a value-less root. BuildTree loads items through the type's factory in the configured order,
 * while BuildTreeFromItems takes a ready list; both rebuild the root's children by passes that
 * place items under already placed nodes. Later calls find, add, move or delete nodes in place and
 * read values back by level or as a flattened list with one subtree left out.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Orders;



namespace norteNia.DAL.Model
{
    public class Tree<T> where T : class, IBusinessObject, new()
    {
        #region Properties

        /// <summary>
        /// Created on first read of Root; PrintTree, DeleteTreeNode and UpdateNode use this field
        /// directly, so they expect Root to have been read already, as BuildTree and
        /// BuildTreeFromItems do.
        /// </summary>
        private TreeNode<T> root;

        public TreeNode<T> Root
        {
            get
            {
                if (root == null) { root = new TreeNode<T>(); }
                return root;
            }
            set { root = value; }
        }

        private string primaryPropertyName = String.Empty;

        /// <summary>
        /// Falls back to the factory's primary key property name while no name has been set; in
        /// this class it is read only for printing.
        /// </summary>
        public string PrimaryPropertyName
        {
            get
            {
                if (!String.IsNullOrEmpty(primaryPropertyName))
                {
                    return primaryPropertyName;
                }
                return Factory<T>.Current.PropertyMapping.PrimaryKey.PropertyName;
            }
            set { primaryPropertyName = value; }
        }

        private string relatedPropertyName = string.Empty;

        /// <summary>
        /// CheckParent casts this property's value to int?, so it must hold an int or be null; a
        /// value of another type throws InvalidCastException.
        /// </summary>
        public string RelatedPropertyName
        {
            get { return relatedPropertyName; }
            set { relatedPropertyName = value; }
        }

        private string relatedPropertyNativeSqlExpression = string.Empty;

        public string RelatedPropertyNativeSqlExpression
        {
            get { return relatedPropertyNativeSqlExpression; }
            set { relatedPropertyNativeSqlExpression = value; }
        }

        private string relatedPropertyIsNullNativeSqlExpression = string.Empty;

        public string RelatedPropertyIsNullNativeSqlExpression
        {
            get { return relatedPropertyIsNullNativeSqlExpression; }
            set { relatedPropertyIsNullNativeSqlExpression = value; }
        }

        private string orderPropertyName = string.Empty;

        public string OrderPropertyName
        {
            get { return orderPropertyName; }
            set { orderPropertyName = value; }
        }

        private string orderPropertyNameNativeSql = string.Empty;

        public string OrderPropertyNameNativeSql
        {
            get { return orderPropertyNameNativeSql; }
            set { orderPropertyNameNativeSql = value; }
        }



        public IOrderExpression Order
        {
            get
            {
                // A native SQL order takes precedence over the property name, which is sorted
                // ascending; with neither set, the order is null.
                if (!string.IsNullOrEmpty(OrderPropertyNameNativeSql))
                {
                    return Queries.Orders.Order.NativeSql(OrderPropertyNameNativeSql);
                }
                else if (!string.IsNullOrEmpty(OrderPropertyName))
                {
                    return Queries.Orders.Order.Asc(OrderPropertyName);
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public void BuildTree(ICriterion treeCondition)
        {
            Root.Childs = new List<TreeNode<T>>();
            IList<T> items = Factory<T>.Current.GetItems(treeCondition, Order);
            AddNodes(items, Root);
        }

        public void BuildTreeFromItems(List<T> items)
        {
            Root.Childs = new List<TreeNode<T>>();
            AddNodes(items, Root);
        }

        /// <summary>
        /// Places the items that belong directly under parent, then offers the rest to each new
        /// child in turn, and each call passes what it could not place on to the next sibling. With
        /// A (no parent), B under A, C under B and D under 99, the root takes A, A takes B and B
        /// takes C, while D is returned and dropped by the callers. Siblings keep the order of the
        /// input list.
        /// </summary>
        private List<T> AddNodes(IEnumerable<T> items, TreeNode<T> parent)
        {
            List<T> notAddedItems = new List<T>();
            List<TreeNode<T>> addedNodes = new List<TreeNode<T>>();
            foreach (T item in items)
            {
                bool belongsToParent = CheckParent(item, parent);
                if (!belongsToParent)
                {
                    notAddedItems.Add(item);
                    continue;
                }
                TreeNode<T> newNode = AddNode(item, parent);
                addedNodes.Add(newNode);
            }

            foreach (TreeNode<T> node in addedNodes)
            {
                notAddedItems = AddNodes(notAddedItems, node);
            }
            return notAddedItems;
        }

        private bool CheckParent(T item, TreeNode<T> parent)
        {
            int? parentId = (int?)item.GetProperty(RelatedPropertyName);
            bool isEmptyParentId = parentId == null;
            // Compared by reference, so only the tree's own root counts as the top node.
            bool isTopNode = parent == this.Root;
            //condition for root items and root item
            if (isEmptyParentId != isTopNode)
            {
                return false;
            }
            if (isEmptyParentId && isTopNode) { return true; }
            // Items with a parent id match a node whose value has the same primary key; the top
            // node accepted only null ids above.
            return parentId == parent.Value.PrimaryKeyValue;
        }

        public TreeNode<T> FindNode(int id)
        {
            return FindNode(id, Root);
        }

        private TreeNode<T> FindNode(int currentId, TreeNode<T> parent)
        {
            // Depth-first pre-order search that returns the first match, or null when no node has
            // the id.
            foreach (TreeNode<T> node in parent.Childs)
            {
                if (node.Value.PrimaryKeyValue == currentId)
                {
                    return node;
                }
                TreeNode<T> child = FindNode(currentId, node);
                if (child != null && child.Value.PrimaryKeyValue == currentId)
                {
                    return child;
                }
            }
            return null;
        }

        public TreeNode<T> AddNode(T item)
        {
            return AddNode(item, Root);
        }

        public TreeNode<T> AddNode(T item, TreeNode<T> parent)
        {
            if (item == null) { throw new ArgumentNullException("item"); }
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "Parent can not be null. " +
                    "If the node has no parent, use Tree.Root as a parent.");
            }

            TreeNode<T> innerNode = new TreeNode<T> { Parent = parent, Value = item };
            parent.Childs.Add(innerNode);
            return innerNode;
        }

        public int Count
        {
            // Counts only the root's direct children, not the nodes beneath them.
            get { return Root.Childs.Count; }

            set { }
        }

        public List<int> DeleteTreeNode(int id)
        {
            TreeNode<T> item = FindNode(id);
            // DeleteNode collects the ids with children before their parent, then id is appended.
            List<int> ids = DeleteNode(item);
            ids.Add(id);
            if (item.Parent == null)
            {
                root.Childs.Remove(item);
            }
            else
            {
                item.Parent.Childs.Remove(item);
            }

            return ids;
        }

        public void UpdateTreeNode(T value)
        {
            TreeNode<T> node = FindNode(value.PrimaryKeyValue.Value);
            TreeNode<T> parent = null;
            // The new parent is looked up through the factory, not the tree; if it is absent from
            // either, the node goes under the root. A node not yet in the tree is created, so this
            // call also inserts, and an existing node keeps its children, which move with it.
            T parentValue = Factory<T>.Current.GetByID(value.GetProperty(RelatedPropertyName) as int?);
            if (parentValue != null)
            {
                parent = FindNode(parentValue.PrimaryKeyValue.Value);
            }
            if (node == null)
            {
                node = new TreeNode<T>();
            }
            node.Value = value;
            UpdateNode(node, parent);
        }

        private List<int> DeleteNode(TreeNode<T> current)
        {
            List<int> ids = new List<int>();
            foreach (TreeNode<T> node in current.Childs)
            {
                ids.AddRange(DeleteNode(node));
            }

            ids.Add(current.Value.PrimaryKeyValue.Value);
            // Clears the children but leaves the node in its parent's list; DeleteTreeNode removes
            // it from there.
            current.Childs.Clear();
            return ids;
        }

        private void UpdateNode(TreeNode<T> current, TreeNode<T> parent)
        {
            if (current.Parent != null)
            {
                current.Parent.Childs.Remove(current);
            }

            if (parent != null)
            {
                current.Parent = parent;
                parent.Childs.Add(current);
                // Siblings are re-sorted by the text value of OrderPropertyName. List.Sort is
                // unstable, so with an empty name, where the comparer treats all nodes as equal,
                // the sibling order may change.
                parent.Childs.Sort(new TreeNodeComparer<T>(OrderPropertyName));
                return;
            }

            current.Parent = root;
            root.Childs.Add(current);
            root.Childs.Sort(new TreeNodeComparer<T>(OrderPropertyName));
        }

        public List<T> GetNonChildValues(int? excludedNodeId)
        {
            // Returns the values of the whole tree except the excluded node and its subtree.
            return GetDescendantsAndSelf(Root, excludedNodeId);
        }

        public void PrintTree()
        {
            PrintNode(root, 0);
        }

        private void PrintNode(TreeNode<T> parent, int level)
        {
            foreach (TreeNode<T> node in parent.Childs)
            {
                for (int i = 0; i < level; i++)
                {
                    // Writes one dash per depth level before the node's primary property, so a
                    // grandchild of a top item gets "--".
                    Console.Write("-");

                }
                Console.WriteLine(node.Value.GetProperty(this.PrimaryPropertyName));
                PrintNode(node, level + 1);
            }

        }

        private void AddItemsFromTheLevel(TreeNode<T> node, int level, ICollection<T> foundItems)
        {
            // Level 0 is the node itself, so GetLevelValues(1) yields the top items, and a
            // negative level never reaches 0 and yields nothing.
            if (level == 0)
            {
                foundItems.Add(node.Value);
                return;
            }
            foreach (TreeNode<T> child in node.Childs)
            {
                AddItemsFromTheLevel(child, level - 1, foundItems);
            }
        }

        public List<T> GetLevelValues(int level)
        {
            List<T> foundItems = new List<T>();
            AddItemsFromTheLevel(this.Root, level, foundItems);
            return foundItems;
        }

        /// <summary>
        /// Получить список элементов дерева начиная с самого нижнего уровня.
        /// </summary>
        public List<T> GetDescendantsAndSelf(TreeNode<T> current, int? excludedNodeId)
        {
            List<T> result = new List<T>();
            // Post-order: children's lists come before the node's own value, so root→A→B gives [B,
            // A]. If current is the excluded node the result is empty, and the root's own value is
            // added only when it is not null.
            if (!(excludedNodeId.HasValue && current.Value != null && current.Value.PrimaryKeyValue == excludedNodeId))
            {
                foreach (TreeNode<T> node in current.Childs)
                {
                    if (node.Value.PrimaryKeyValue != excludedNodeId)
                    {
                        result.AddRange(GetDescendantsAndSelf(node, excludedNodeId));
                    }
                }
                if (current.Value != null) result.Add(current.Value);
            }
            return result;
        }

        #endregion
    }

}
