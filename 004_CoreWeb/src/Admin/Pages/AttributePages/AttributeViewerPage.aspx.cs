/*
 * Shows an attribute read-only through the generic viewer page. It supplies the AttributeViewer
 * control as the base class's viewer, adds a toolbar button that opens the attribute's values, and
 * ties the page to the AttributeManagement module.
 */
namespace Core.Web.Admin.Pages.AttributePages
{
    using norteNia.BLL.Ajax;
    using norteNia.BLL.Actions;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.BLL.Utilities;
    using norteNia.BLL.Web;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Entity.Attributes;
    using Core.Web.Admin.Controls;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Constants;
    using Core.Web.Objects.Actions.Attributes;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Utility;
    using Core.Web.Objects.Web;

    public partial class AttributeViewerPage : CoreViewerPage<Attribute>
    {
        #region Implementation Of CoreViewerPage

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<Attribute> Viewer
        {
            get
            {
                return this.AttributeViewer;
            }
        } // Viewer

        #endregion

        #region Methods

        /// <summary>
        /// This override does not call the base method, so the only button it adds is the
        /// view-values action. That button is added only when a vertical toolbar exists.
        /// </summary>
        protected override void AddActionButtons()
        {
            var action     = new ViewAttributeValuesAction(this);
            var actionLink = new ActionButton(action);

            if (this.VerticalToolbar != null)
            {
                this.VerticalToolbar.AddButton(actionLink);
            }
        } // AddActionButtons

        #endregion


        #region IModulePage Members


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.AttributeManagement;
            }
        }


        #endregion
    } // AttributeViewerPage
} // Core.Web.Admin.Pages.AttributePages
