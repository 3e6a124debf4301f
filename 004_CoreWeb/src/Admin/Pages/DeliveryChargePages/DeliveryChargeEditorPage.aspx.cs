/*
 * Delivery charge editor page that gives the base editor page its DeliveryChargeEditor control and
 * module number. On init it sets the title of its single details tab from the delivery charge
 * configuration.
 */
using Core.DBO.Config.Delivery;
using Core.DBO.Entity.Delivery;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using System;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.Delivery.DeliveryCharge>
    {
        #region Properties
        
        /// <summary>
        /// Gets the editor.
        /// </summary>
        /// <value>
        /// The editor.
        /// </value>
        protected override IEditablePlaceHolder<Core.DBO.Entity.Delivery.DeliveryCharge> Editor
        {
            get { return this.DeliveryChargeEditor; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.DeliveryChargeManagement; }
	    }
        
		#endregion
		
        #region Event handlers
		
        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Runs after base.OnInit and is the only tab title this page sets.
            this.DetailsTab.Title = Config<DeliveryChargeConfig>.Current.DetailsTabTitle;
        }
        #endregion
        #endregion
    }
}
