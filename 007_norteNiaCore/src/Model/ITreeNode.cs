namespace norteNia.Core.Model
{
    /// <summary>
    /// Node of an ajax tree level: its ID, its parent's ID (null for a root), a title and whether it
    /// has children.
    /// </summary>
    public interface ITreeNode
    {
        int? ID { get; }

        int? ParentID { get; }

        string Title { get; }

        bool HasChildren { get; }
    }
}
