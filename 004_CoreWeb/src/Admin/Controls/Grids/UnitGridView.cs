/*
 * Admin grid of units limited to the one UnitType set on the control. Every data fetch filters on
 * that type's id, and each item passed to SetExtendedValues gets a new UnitType carrying the same
 * id. UnitType must be set before data is retrieved, or the filter uses the enum's default value.
 */
using System;
using Core.DBO.Entity.Units;
using Core.DBO.Static;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class UnitGridView : CoreGridView<Unit>
    {
        public UnitTypes UnitType { get; set; }

        protected override void OnInit(EventArgs e)
        {
            DataRetriving += DataRetrivingHandler;
            base.OnInit(e);
        }

        void DataRetrivingHandler(object sender, EventArgs e)
        {
            DefaultCondition = Expression.Equal("UnitType.UnitTypeID", (int)UnitType);
        }

        public override void SetExtendedValues(Unit item)
        {
            base.SetExtendedValues(item);
            item.UnitType = new UnitType() { UnitTypeID = (int)UnitType };
        }
    }
}
