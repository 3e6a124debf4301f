/*
 * Admin form control for a media category. It fills dropdowns for the parent category and the
 * category type. On data binding it hands the parent list a tree of all categories ordered by
 * title. The tree is cached in session under the control's ClientID plus a fixed suffix, so it is
 * built once and reused across postbacks. The EntitySaved handler clears that session entry, which
 * makes the next access rebuild the tree with the saved changes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.DAL.Model;
using Core.DBO.Entity.Media;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls;
using Core.Web.Objects.Controls;
using norteNia.DAL.Commands;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class MediaCategoryEditor : Core.Web.Objects.Controls.BeanEditorControl<MediaCategory>
    {
        #region Constants

        private const string treeModelSessionKey = "TreeModel";

        #endregion

        #region Class Properties

        /// <summary>
        /// Builds the tree lazily on first access, linking each category to its parent through
        /// "Parent.MediaCategoryID" and sorting by "Title", then stores it in session. Later calls
        /// return the session copy until EntitySavedHandler clears it.
        /// </summary>
        private Tree<MediaCategory> TreeModel
        {
            get
            {
                if (this.Page.Session[this.ClientID + treeModelSessionKey] == null)
                {
                    Tree<MediaCategory> treeModel = new Tree<MediaCategory>();
                    treeModel.RelatedPropertyName = "Parent.MediaCategoryID";
                    treeModel.PrimaryPropertyName = "MediaCategoryID";
                    treeModel.OrderPropertyName = "Title";
                    treeModel.BuildTree(null);
                    this.Page.Session[this.ClientID + treeModelSessionKey] = treeModel;
                }
                
                return this.Page.Session[this.ClientID + treeModelSessionKey] as Tree<MediaCategory>;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.ParentCategoryField.Factory = Factory<MediaCategory>.Current;
            this.ParentCategoryField.TextField = "Title";

            this.CategoryTypeField.Factory = Factory<MediaCategoryType>.Current;
            this.CategoryTypeField.TextField = "Title";

            this.DataBinding += new EventHandler(DataBindHandler);
            this.EntitySaved += new EventHandler<EntityActionEventArgs<MediaCategory>>(EntitySavedHandler);
        }

        /// <summary>
        /// Drops the cached tree so the following TreeModel read rebuilds it from current data.
        /// </summary>
        private void EntitySavedHandler(object sender, EntityActionEventArgs<MediaCategory> e)
        {
            this.Page.Session[this.ClientID + treeModelSessionKey] = null;
        }

        /// <summary>
        /// Gives the parent list the edited category's own key for an existing entity, or 0 for a
        /// new or missing one. The tree is attached only when an entity is present.
        /// </summary>
        private void DataBindHandler(object sender, EventArgs e)
        {
            // bind categories
            if (this.Entity != null)
            {
                if (this.Entity != null && !this.Entity.IsNew)
                {
                    this.ParentCategoryField.ParentID = this.Entity.PrimaryKeyValue.Value;
                }
                else
                {
                    this.ParentCategoryField.ParentID = 0;
                }
                this.ParentCategoryField.TreeModel = this.TreeModel;
            }
            else
            {
                this.ParentCategoryField.ParentID = 0;
            }
        }
    }
}
