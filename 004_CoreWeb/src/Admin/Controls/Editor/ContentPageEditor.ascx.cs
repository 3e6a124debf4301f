using System;
using System.Web.UI;
using Core.BLL.Logging;
using Core.DBO.Entity.Content;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Utility.JSHelpers;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Model;
using norteNia.DAL.Queries.Expressions;

using norteNia.Core.EventArguments;


namespace Core.Web.Admin.Controls.Editor
{
    /// <summary>
    /// Editor for ContentPages
    /// </summary>
    public class ContentPageEditor : BeanEditorControl<ContentPage>
    {

        /// <summary>
        /// Gets or sets the tree model for content pages.
        /// </summary>
        /// <value>The tree model.</value>
        private Tree<ContentPage> TreeModel
        {
            // The tree is built once per control and kept in session under the ClientID plus
            // "TreeModel", so two editors on different pages or with different IDs keep separate
            // trees; it is rebuilt only after the saved handler clears the entry.
            get
            {
                   
                if (Page.Session[ClientID + treeModelSessionKey] == null)
                {
                    Tree<ContentPage> treeModel;

                    treeModel = new Tree<ContentPage>();

                    treeModel.RelatedPropertyName = "ParentContentPage.ContentPageID";
                    treeModel.PrimaryPropertyName = "ContentPageID";
                    treeModel.OrderPropertyName = "Header";

                    // BuildTree(null) builds from the roots, pages with no parent, ordering
                    // siblings by Header and linking each page to its parent through
                    // ParentContentPage.ContentPageID.
                    treeModel.BuildTree(null);

                    Page.Session[ClientID + treeModelSessionKey] = treeModel;
                    return treeModel;
                }

                // Reads back through "as", so an entry of any other type under this key yields
                // null rather than an exception.
                return Page.Session[ClientID + treeModelSessionKey] as Tree<ContentPage>;
            }
        }


        /// <summary>
        /// OnInit event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The parent list must be configured in OnInit, before OnLoad hands it the tree model
            // in InitializeParentList.
            ParentContentPage.Factory = Factory<ContentPage>.Current;
            ParentContentPage.TextField = "Header";
            ParentContentPage.OrderField = "Header";

            this.Content.ClientScriptManager = ClientScriptManager;


           
            // The saving handler records whether the entity was new, because after the save IsNew
            // no longer tells an insert from an update.
            EntitySaving += new System.EventHandler<EventArgs<ContentPage>>(EntitySavingHandler);
            EntitySaved += new System.EventHandler<EntityActionEventArgs<ContentPage>>(EntitySavedHandler);
        }

        /// <summary>
        /// OnLoad event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad so the parent list already has its tree and ParentID when
            // the base editor loads the entity.
            this.InitializeParentList();
            base.OnLoad(e);
        }

        /// <summary>
        /// OnPreRender event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The URL suggestion script is registered only for new pages, so the URL of an
            // existing page is never rewritten from its header on the client.
            if (Entity != null && Entity.IsNew)
            {
                // Header auto complete script
                ClientScriptManager.RegisterStartUpScript(
                                                            JSConstants.Current.UrlAutoCompleteScript,
                                                            string.Format(
                                                                            JSConstants.Current.UrlAutoCompleteScriptTemplate,
                                                                            JSHelper.IdSelector(this.Header.ClientID),
                                                                            JSHelper.IdSelector(this.Url.ClientID)
                                                                         )
                                                         );
            }

        }

        /// <summary>
        /// Entity 'Saving' handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntitySavingHandler(object sender, EventArgs<ContentPage> e)
        {
            // Determines whether the entity was new before save
            isEntityNewBeforeSave = (Entity != null && Entity.IsNew);
        }

        /// <summary>
        /// Entity 'Saved' handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntitySavedHandler(object sender, EntityActionEventArgs<ContentPage> e)
        {
            // Clears the cached tree on every save, so the next request rebuilds it with the new
            // or moved page; this runs even when Entity is null.
            Page.Session[ClientID + treeModelSessionKey] = null;

            if (Entity == null)
            {
                return;
            }


            // Saves the modifications
            ModificationTypes modificationType = (isEntityNewBeforeSave
                                                      ? ModificationTypes.Creation
                                                      : ModificationTypes.Update);

            // Logs an insert or an update using the flag captured in EntitySavingHandler, since
            // the entity is no longer new at this point.
            EntityLogger.Notify(Entity, modificationType);
        }

        /// <summary>
        /// Initializes the parent list.
        /// </summary>
        private void InitializeParentList()
        {
            // With no entity the parent list gets neither a tree nor a ParentID.
            if (Entity != null)
            {
                ParentContentPage.TreeModel = TreeModel;

                if (!Entity.IsNew)
                {
                    // An existing page passes its own key as ParentID; a new page has no key yet,
                    // so 0 is used instead.
                    ParentContentPage.ParentID = Entity.PrimaryKeyValue.Value;
                }
                else
                {
                    ParentContentPage.ParentID = 0;
                }
            }
        }

        /// <summary>
        /// Collapsable box holding the details.
        /// </summary>
        protected norteNia.Controls.CollapsableBox Details;

        /// <summary>
        /// Field view of the parent content page.
        /// </summary>
        protected FieldView ParentContentPageFieldView;

        /// <summary>
        /// Field view of the title.
        /// </summary>
        protected FieldView TitleFieldView;

        /// <summary>
        /// Text box which allows entering title.
        /// </summary>
        protected TextBox TitleField;

        /// <summary>
        /// Field view of the header.
        /// </summary>
        protected FieldView HeaderFieldView;

        /// <summary>
        /// Text box which allows entering header.
        /// </summary>
        protected TextBox Header;

        /// <summary>
        /// Text box which allows entering URL.
        /// </summary>
        protected TextBox Url;

        /// <summary>
        /// Field view of the content.
        /// </summary>
        protected FieldView ContentFieldView;

        /// <summary>
        /// Text box which allows entering text of the content page.
        /// </summary>
        protected TextArea Content;

        /// <summary>
        /// Field view which allows seeing and commenting the URL field.
        /// </summary>
        protected FieldView UrlFieldView;

        /// <summary>
        /// Field view of the subscription only flag.
        /// </summary>
        protected FieldView SubscriptionOnlyFieldView;

        /// <summary>
        /// Check box which marks the page as available to subscribers only.
        /// </summary>
        protected CheckBox SubscriptionOnly;

        /// <summary>
        /// Field view of the meta title.
        /// </summary>
        protected FieldView MetaTitleFieldView;

        /// <summary>
        /// Text box which allows entering meta title.
        /// </summary>
        protected TextBox MetaTitle;

        /// <summary>
        /// Field view of the meta keywords.
        /// </summary>
        protected FieldView MetaKeywordsFieldView;

        /// <summary>
        /// Text box which allows entering meta keywords.
        /// </summary>
        protected TextBox MetaKeywords;

        /// <summary>
        /// Field view of the meta description.
        /// </summary>
        protected FieldView MetaDescriptionFieldView;

        /// <summary>
        /// Text box which allows entering meta description.
        /// </summary>
        protected TextBox MetaDescription;

        /// <summary>
        /// URL content page linking parent content page, 
        /// which allows you to browse.
        /// </summary>
        protected Trees.ContentPageParentList ParentContentPage;


        /// <summary>
        /// Gets or sets the is entity new before save.
        /// </summary>
        /// <value>The is entity new before save.</value>
        private bool isEntityNewBeforeSave;


        /// <summary>
        /// Represents the model session key for the tree 
        /// </summary>
        private const string treeModelSessionKey = "TreeModel";




    }
}
