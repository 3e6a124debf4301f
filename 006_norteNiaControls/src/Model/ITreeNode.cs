/*
 * Tree node with a settable parent and children, a read-only ID and a delimiter flag.
 */
using System.Collections.Generic;

namespace norteNia.Controls.Model
{
    public interface ITreeNode
    {
        ITreeNode Parent { get; set; }

        IList<ITreeNode> Children { get; set; }

        string ID { get; }

        bool IsDelimiterNode { get; set; }

    }
}
