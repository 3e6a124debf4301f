/*
 * Lists Unit entities through the inherited listing grid, exposes the grid's UnitType, and rebinds
 * by reloading the data.
 */
using norteNia.Controls;
using Core.Web.Admin.Controls.Grids;
using Core.DBO.Static;
using Core.DBO.Entity.Units;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Settings.Listing
{
    public partial class UnitListing : CoreListingControl<Unit>, IStatelessControl
    {
        #region public properties

        /// <summary>
        /// Both accessors cast Grid to UnitGridView, so any other grid type throws
        /// InvalidCastException.
        /// </summary>
        public UnitTypes UnitType
        {
            get { return ((UnitGridView)Grid).UnitType; }
            set { ((UnitGridView)Grid).UnitType = value; }
        }

        #endregion

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            RetrieveData();
        }

        #endregion
    }

}
