/*
 * Lists module permissions per account type. After base initialization, every binary grid column
 * gets the configured enabled and disabled captions, and other columns are untouched.
 */
using System;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class ModuleRolePermissionListing : CoreListingControl<ModuleAccountTypePermissions>
    {
        protected FilterTextBox SearchBox;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            foreach (GridColumn column in Grid.Columns)
            {
                var binaryColumn = column as BinaryGridColumn;
                if (binaryColumn != null)
                {
                    // The captions come from the UI configuration, the same values the module and
                    // module account permission listings use.
                    binaryColumn.TrueValue = Config<UI>.Current.Enabled;
                    binaryColumn.FalseValue = Config<UI>.Current.Disabled;
                }
            }
        }
    }
}
