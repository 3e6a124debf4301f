/*
 * Manufacturer editor page that gives the base editor page its ManufacturerEditor control and
 * module number. On init it sets the title of its single details tab from the manufacturer
 * configuration.
 */
using Core.DBO.Config.Products;
using Core.DBO.Entity.Products;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using System;

namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.Products.Manufacturer>
    {
        #region Properties
        
        /// <summary>
        /// Gets the editor.
        /// </summary>
        /// <value>
        /// The editor.
        /// </value>
        protected override IEditablePlaceHolder<Core.DBO.Entity.Products.Manufacturer> Editor
        {
            get { return this.ManufacturerEditor; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.ManufacturerManagement; }
	    }
        
		#endregion
		
        #region Event handlers
		
        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Runs after base.OnInit and is the only tab title this page sets.
            this.DetailsTab.Title = Config<ManufacturerConfig>.Current.DetailsTabTitle;
        }
        #endregion
        #endregion
    }
}
