/*
 * Lists the values that belong to one parent attribute, using the generic listing page. The class
 * extends URL-context handling so that the parent attribute is read by ID into entity storage
 * after the base update. It also runs attribute-value checks on the URL context and on the entity
 * storage, each after the base checks. It places new and delete buttons on the top and bottom
 * toolbars and a go-to-parent button on the vertical toolbar. On load it marks the menu as
 * attribute management and shows selection checkboxes only to users with more than read
 * permission.
 */
namespace Core.Web.Admin.Pages.AttributeValuePages
{
    using Core.DBO.Entity.Attributes;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Objects.Actions;
    using Core.Web.Objects.Actions.Attributes;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Utility;
    using norteNia.BLL.Actions;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.BLL.Web.UrlBuilding;
    using System.Linq;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System;
    using Attribute = Core.DBO.Entity.Attributes.Attribute;
    using norteNia.Core.Security;

    public partial class AttributeValueListingPage : CoreListingPage<AttributeValue>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base listing page its concrete control.
        /// </summary>
        protected override ICollectionEditorControl<AttributeValue> Listing
        {
            get
            {
                return this.AttributeValueListing;
            }
        } // Listing


        /// <summary>
        /// The page belongs to AttributeValuesManagement, but OnLoad sets the menu module to
        /// AttributeManagement.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.AttributeValuesManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        /// <summary>
        /// The base update runs first. The parent attribute ID then comes from the URL context, and
        /// the Attribute entry in entity storage is refreshed by that ID.
        /// </summary>
        protected override void UpdateEntityStorageByUrlContext()
        {
            // updating the parent one
            base.UpdateEntityStorageByUrlContext();

            // getting the parent attribute ID from UrlContext
            int attributeID = UrlContextAssistant.GetParentIdFromUrlContext<Attribute>(this.UrlContext).Value;

            // updating slef
            this.UpdateEntityStorageByID<Attribute>(attributeID);
        } // UpdateEntityStorageByUrlContext


        /// <summary>
        /// Builds the breadcrumbs from the page's URL builder and URL context rather than from a
        /// stored ID.
        /// </summary>
        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildAttributeValueBreadCrumbs(this.UrlBuilder, this.UrlContext);
        } // BuildBreadCrumbs


        /// <summary>
        /// The generic checks run first, then the rules specific to attribute values.
        /// </summary>
        protected override void ValidateUrlContext(IUrlContext context)
        {
            // validate UrlContext at first
            base.ValidateUrlContext(context);

            // then validate specific AttributeValues UrlContext
            UrlContextValidator.ValidateAttributeValuesUrlContext(this);
        } // ValidateUrlContext


        /// <summary>
        /// The generic storage checks run first, then the checks specific to attribute values.
        /// </summary>
        protected override void ValidateEntityStorage()
        {
            // validate EntityStorage at first
            base.ValidateEntityStorage();

            // then validate specific AttributeValues EntityStorage
            EntityStorageValidator.ValidateAttributeValuesEntityStorage(this);
        } // ValidateEntityStorage


        protected override void AddActionButtons()
        {
            // The same two button instances are added to both toolbars, and each toolbar gets them
            // only if it exists.
            ActionButton newButton    = new ActionButton(new NewListingRowAction<AttributeValue>(this.AttributeValueListing, this.EntityTitle));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<AttributeValue>(this.Listing));

            if (this.TopToolbar != null)
            {
                this.TopToolbar.AddButton(newButton);
                this.TopToolbar.AddButton(deleteButton);
            }

            if (this.BottomToolbar != null)
            {
                this.BottomToolbar.AddButton(newButton);
                this.BottomToolbar.AddButton(deleteButton);
            }

            // VerticalToolbar is used directly here, so it must exist by the time buttons are
            // added.
            ActionButton goToParentButton = new ActionButton(new GoToParentViewerAction<Attribute>(this));
            this.VerticalToolbar.AddButton(goToParentButton);
        } // AddActionButtons

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Selects AttributeManagement in the menu, so the navigation shows this page under
            // attributes.
            MenuAssistant.Instance.SetModule(this, Core.DBO.Static.Modules.AttributeManagement);

            // Compares permission values, so checkboxes appear only for a level above Read. A user
            // with Read access sees none.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        } // OnLoad

        #endregion
    } // AttributeValueListingPage
} // Core.Web.Admin.Pages.AttributeValuePages
