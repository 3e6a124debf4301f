/*
 * Lists modules sorted by name. Each time the grid retrieves data, it hides the modules in a fixed
 * exclusion list by adding a NOT IN condition on ModuleID. Binary columns get the configured
 * enabled and disabled captions.
 */
using System;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Security;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Controls;
using System.Collections.Generic;

namespace Core.Web.Admin.Controls.Listing
{
    public class ModuleListing : CoreListingControl<Module>
    {
        private readonly List<int> notEditableModules;

        protected FilterTextBox SearchBox;

        public ModuleListing()
        {
            notEditableModules = new List<int>();
            // The list holds only -1, so the condition excludes modules whose ID is -1.
            notEditableModules.Add(-1);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            Grid.DefaultSortColumn = "Name";
            Grid.DataRetriving += Grid_DataRetriving;

            foreach (GridColumn column in Grid.Columns)
            {
                var binaryColumn = column as BinaryGridColumn;
                if (binaryColumn != null)
                {
                    binaryColumn.TrueValue = Config<UI>.Current.Enabled;
                    binaryColumn.FalseValue = Config<UI>.Current.Disabled;
                }
            }
        }

        public void Grid_DataRetriving(object sender, EventArgs e)
        {
            // Each retrieval either sets the condition or ANDs the exclusion onto the existing
            // one, so a condition set elsewhere is kept and narrowed.
            if (DefaultCondition == null)
            {
                DefaultCondition = Expression.NotIn("ModuleID", notEditableModules);
            }
            else
            {
                DefaultCondition = DefaultCondition.And(Expression.NotIn("ModuleID", notEditableModules));
            }
        }
    }
}
