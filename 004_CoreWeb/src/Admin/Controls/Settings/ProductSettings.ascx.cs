/*
 * Shows product listing settings in a settings editor titled at init, and fills the items-per-page
 * drop-down from the configured listing page sizes on each load; ForceDataBind forwards the rebind
 * to the editor.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class ProductSettings : BaseControl, IStatelessControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            SettingsEditorContainer.Title = Config<SettingsConfig>.Current.ProductSettingsTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A null list is replaced first so that Clear and Add below have a target.
            if (ItemsPerPageField.CustomList == null)
            {
                ItemsPerPageField.CustomList = new Dictionary<string, string>();
            }

            // The list is rebuilt on every load, postbacks included, so it always mirrors
            // ProductListingPageSizes; for example, sizes 10 and 20 give the entries "10"→"10" and
            // "20"→"20".
            ItemsPerPageField.CustomList.Clear();

            foreach (int pageSize in Config<Constants.Constants>.Current.ProductListingPageSizes)
            {
                ItemsPerPageField.CustomList.Add(pageSize.ToString(), pageSize.ToString());
            }
        }

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }

}
