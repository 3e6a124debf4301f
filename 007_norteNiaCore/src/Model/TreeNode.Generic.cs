namespace norteNia.Core.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Node of an in-memory tree: its value, its parent (the root for top-level nodes) and its
    /// children.
    /// </summary>
    [Serializable]
    public class TreeNode<T>
    {
        private List<TreeNode<T>> childs = new List<TreeNode<T>>();

        public TreeNode()
        {
        }

        public TreeNode(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public TreeNode<T> Parent { get; set; }

        public List<TreeNode<T>> Childs
        {
            get { return childs; }
            set { childs = value; }
        }
    }
}
