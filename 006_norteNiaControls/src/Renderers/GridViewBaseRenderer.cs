/*
 * Holds the GridView<T> that a grid renderer draws, for business-object types that are classes
 * with a parameterless constructor. It writes no markup itself; the table renderer derives from it
 * and reads Grid in every rendering step.
 */
using System.Web.UI;
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Collections.Config;
using System.Web;

namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// This class renders data in the grid
    /// </summary>
    public abstract class GridViewBaseRenderer<T> : AbstractControlRenderer, IGridViewRenderer<T>
        where T : class, IBusinessObject, new()
    {
        #region Properties

        /// <summary>
        /// Grid that should be rendered
        /// </summary>
        public GridView<T> Grid
        {
            get { return grid; }
            set { grid = value; }
        }


        #endregion

        #region Fields

        private GridView<T> grid;

        #endregion

    }
}
