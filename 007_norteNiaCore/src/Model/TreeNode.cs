namespace norteNia.Core.Model
{
    /// <summary>
    /// Plain copy of a tree node, as sent to the ajax tree.
    /// </summary>
    public class TreeNode : ITreeNode
    {
        public TreeNode()
        {
        }

        public TreeNode(ITreeNode node)
        {
            ID = node.ID;
            ParentID = node.ParentID;
            Title = node.Title;
            HasChildren = node.HasChildren;
        }

        public int? ID { get; set; }

        public int? ParentID { get; set; }

        public string Title { get; set; }

        public bool HasChildren { get; set; }
    }
}
