namespace norteNia.Core.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Tree of entities under a value-less Root; subclasses fill it in BuildTree.
    /// </summary>
    [Serializable]
    public abstract class AbstractTree<T> where T : IEntity<int>
    {
        private TreeNode<T> root = new TreeNode<T>();

        public TreeNode<T> Root
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// Counts top-level nodes only.
        /// </summary>
        public int Count
        {
            get { return Root.Childs.Count; }
        }

        public abstract void BuildTree(object criteria);

        public TreeNode<T> FindTreeNode(int id)
        {
            return FindTreeNode(id, Root);
        }

        /// <summary>
        /// Removes the node and its subtree; returns the ids of every removed node.
        /// </summary>
        public List<int> DeleteTreeNode(int id)
        {
            List<int> ids = new List<int>();
            TreeNode<T> node = FindTreeNode(id);
            if (node != null)
            {
                CollectIds(node, ids);
                (node.Parent ?? Root).Childs.Remove(node);
            }

            return ids;
        }

        /// <summary>
        /// Values of every node except the excluded node and its subtree.
        /// </summary>
        public List<T> GetNonChildValues(int? excludedNodeId)
        {
            List<T> values = new List<T>();
            CollectValues(Root, excludedNodeId, values);
            return values;
        }

        private static TreeNode<T> FindTreeNode(int id, TreeNode<T> parent)
        {
            foreach (TreeNode<T> node in parent.Childs)
            {
                if (node.Value != null && node.Value.ID == id)
                {
                    return node;
                }

                TreeNode<T> child = FindTreeNode(id, node);
                if (child != null)
                {
                    return child;
                }
            }

            return null;
        }

        private static void CollectIds(TreeNode<T> node, List<int> ids)
        {
            foreach (TreeNode<T> child in node.Childs)
            {
                CollectIds(child, ids);
            }

            ids.Add(node.Value.ID);
        }

        private static void CollectValues(TreeNode<T> parent, int? excludedNodeId, List<T> values)
        {
            foreach (TreeNode<T> node in parent.Childs)
            {
                if (excludedNodeId.HasValue && node.Value.ID == excludedNodeId.Value)
                {
                    continue;
                }

                values.Add(node.Value);
                CollectValues(node, excludedNodeId, values);
            }
        }
    }
}
