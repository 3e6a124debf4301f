/*
 * Fixed in-memory tree service for the "Test" name. GetLevel ignores the requested id and returns
 * the same two nodes each time, and Reorder accepts any list and reports success without changing
 * anything.
 */
using System.Collections.Generic;
using norteNia.Core.Ajax;
using norteNia.Core.Model;
using norteNia.Core.Commands;

namespace norteNia.ExtendedControls.Tree.Service
{
    /// <summary>
    /// Test tree service.
    /// </summary>
    public class TestService : ITreeService
    {
        #region ITreeService Members

        /// <summary>
        /// Get tree level.
        /// </summary>
        public IEnumerable<ITreeNode> GetLevel(int? id)
        {
            // Both nodes have parent 34 and HasChildren true, so asking for the level under node 1
            // or 2 returns these same two nodes again.
            TreeNode r2 = new TreeNode();
            r2.ID = 1;
            r2.ParentID = 34;
            r2.HasChildren = true;
            r2.Title = "Book";

            TreeNode r = new TreeNode();
            r.ID = 2;
            r.ParentID = 34;
            r.HasChildren = true;
            r.Title = "Electronic";

            return new ITreeNode[] { r2, r };
        }

        /// <summary>
        /// Reorders list.
        /// </summary>
        /// <param name="reorderList">List to be reordered.</param>
        /// <returns>Command result.</returns>
        public CommandResultInfo Reorder(List<int> reorderList)
        {
            // Reports success without using the list.
            return new CommandResultInfo(CommandResults.Success);
        }
        #endregion
    }
}
