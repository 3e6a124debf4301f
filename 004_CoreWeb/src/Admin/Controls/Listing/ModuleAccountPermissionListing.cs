/*
 * Lists module account permissions. After base initialization, every binary grid column gets the
 * configured enabled and disabled captions.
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
    public class ModuleAccountPermissionListing : CoreListingControl<ModuleAccountPermissions>
    {
        protected FilterTextBox SearchBox;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Columns that are not binary columns are left as they are.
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
    }
}
