using System.Collections.Generic;
using norteNia.Core.Commands;
using norteNia.Core.Model;

namespace norteNia.Core.Ajax
{
    /// <summary>
    /// Serves the levels of an ajax tree and stores a new order of its nodes.
    /// </summary>
    public interface ITreeService
    {
        IEnumerable<ITreeNode> GetLevel(int? id);

        CommandResultInfo Reorder(List<int> reorderList);
    }
}
