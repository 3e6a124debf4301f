/*
 * Admin listing page that shows media files two ways, in a tree tab and in a flat listing tab,
 * each with its own top and bottom toolbars. OnInit wires tree clicks to redirect handlers,
 * subscribes to the media file service's delete event and titles both tabs, and OnUnload removes
 * that subscription. OnPreRender shows only the active tab's toolbars. When a media file is
 * deleted through the service, the handler also removes its stored file from disk.
 */
using System.IO;
using Core.DBO.Entity.Media;
using Core.DBO.Service.Media;
using Core.Web.Admin.Controls;
using Core.Web.Constants;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Other;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileListingPage : CoreListingPage<MediaFile>
    {
        /// <summary>
        /// Gets the listing.
        /// </summary>
        /// <value>The listing.</value>
        protected override ICollectionEditorControl<MediaFile> Listing
        {
            get
            {
                return MediaFileListing;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaFileManagement;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // The service is reached through a static Instance, so the page stays referenced after
            // the request unless OnUnload removes this handler, and its handler would keep running
            // on later deletions.
            MediaFileService.Instance.EntityDeleted += EntityDeletedHandler;
            // Each kind of tree click gets its own handler, which redirects to the viewer or
            // editor of the clicked file or category.
            MediaFileTree.AddViewFileClickListener(ViewFileClickHandler);
            MediaFileTree.AddViewCategoryClickListener(ViewCategoryClickHandler);
            MediaFileTree.AddEditFileClickListener(EditFileClickHandler);
            MediaFileTree.AddEditCategoryClickListener(EditCategoryClickHandler);

            TreeTab.Title = Config<Core.DBO.Config.Media.MediaFileConfig>.Current.TreeViewTabTitle;
            ListingTab.Title = Config<Core.DBO.Config.Media.MediaFileConfig>.Current.ListingViewTabTitle;
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            // Visibility is set here, after postback events have run, so it follows the tab that
            // is active at the end of the request.
            base.OnPreRender(e);
            TopToolbar.Visible = ListingTab.Active;
            // The bottom listing toolbar stays hidden if it was already hidden, so the active tab
            // can only narrow its visibility.
            BottomToolbar.Visible = ListingTab.Active && BottomToolbar.Visible;
            TopTreeToolbar.Visible = TreeTab.Active;
            BottomTreeToolbar.Visible = DisplayBottomTreeToolbar && TreeTab.Active;
        }

        /// <summary>
        /// True only when the tree holds more items than the configured threshold: with 10, a tree
        /// of 11 items shows the bottom toolbar and a tree of 10 does not.
        /// </summary>
        protected bool DisplayBottomTreeToolbar
        {
            get
            {
                return MediaFileTree.Count > Config<Constants.Constants>.Current.DisplayBottomToolbarItemsCount;
            }
        }


        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Check boxes appear only for permissions above Read, and the tree copies the
            // listing's result after base loading.
            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
            MediaFileTree.ShowCheckBoxColumn = Listing.ShowCheckBoxColumn;
        }

        protected override void OnUnload(System.EventArgs e)
        {
            base.OnUnload(e);
            MediaFileService.Instance.EntityDeleted -= EntityDeletedHandler;
        }

        private void EntityDeletedHandler(object sender, EventArgs<MediaFile> e)
        {
            // The folder is MapPath of the base virtual URL joined with the media files directory,
            // and FileName is appended by plain string concatenation, so no separator is inserted.
            string filePath = Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory)
                              + e.Item.FileName;
            // Existence is checked first, so an entity with no file on disk leaves the disk
            // untouched.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        private void ViewFileClickHandler(object sender, EventArgs<MediaFile> e)
        {
            // An item without a primary key, such as an unsaved one, produces no redirect.
            // Otherwise Response.Redirect ends the response and carries the parent entity IDs from
            // the URL context.
            if (e.Item.PrimaryKeyValue.HasValue)
            {
                Response.Redirect(UrlBuilder.GetClientViewerUrl(typeof(MediaFile),
                    e.Item.PrimaryKeyValue.Value, UrlContext.ParentEntityIDs));
            }
        }

        private void EditFileClickHandler(object sender, EventArgs<MediaFile> e)
        {
            if (e.Item.PrimaryKeyValue.HasValue)
            {
                Response.Redirect(UrlBuilder.GetClientEditorUrl(typeof(MediaFile),
                    e.Item.PrimaryKeyValue.Value, UrlContext.ParentEntityIDs));
            }
        }

        private void ViewCategoryClickHandler(object sender, EventArgs<MediaCategory> e)
        {
            if (e.Item.PrimaryKeyValue.HasValue)
            {
                Response.Redirect(UrlBuilder.GetClientViewerUrl(typeof(MediaCategory),
                    e.Item.PrimaryKeyValue.Value, UrlContext.ParentEntityIDs));
            }
        }

        private void EditCategoryClickHandler(object sender, EventArgs<MediaCategory> e)
        {
            if (e.Item.PrimaryKeyValue.HasValue)
            {
                Response.Redirect(UrlBuilder.GetClientEditorUrl(typeof(MediaCategory),
                    e.Item.PrimaryKeyValue.Value, UrlContext.ParentEntityIDs));
            }
        }

        /// <summary>
        /// The base implementation is not called, so the only buttons are the ones built below for
        /// the tree and listing toolbars.
        /// </summary>
        protected override void AddActionButtons()
        {
            AddTreeActionButtons();
            AddListingActionButtons();
        }

        private void AddTreeActionButtons()
        {
            ActionButton newCategoryButton = GetNewCategoryActionButton();
            ActionButton newFileButton = GetNewFileActionButton();
            ActionButton deleteSelectedItems = new ActionButton(
                new DeleteSelectedMediaItemsAction(MediaFileTree.Tree));

            // The same button instances go into both the top and the bottom toolbar, and each
            // toolbar is skipped when null.
            if(TopTreeToolbar != null)
            {
                TopTreeToolbar.AddButton(newFileButton);
                TopTreeToolbar.AddButton(newCategoryButton);
                TopTreeToolbar.AddButton(deleteSelectedItems);
            }

            if(BottomTreeToolbar != null)
            {
                BottomTreeToolbar.AddButton(newFileButton);
                BottomTreeToolbar.AddButton(newCategoryButton);
                BottomTreeToolbar.AddButton(deleteSelectedItems);
            }
        }

        private void AddListingActionButtons()
        {
            ActionButton newCategoryButton = GetNewCategoryActionButton();
            ActionButton newFileButton = GetNewFileActionButton();
            ActionButton deleteSelectedItems = new ActionButton(
                new DeleteSelectedItemsAction<MediaFile>(Listing));

            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newFileButton);
                TopToolbar.AddButton(newCategoryButton);
                TopToolbar.AddButton(deleteSelectedItems);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newFileButton);
                BottomToolbar.AddButton(newCategoryButton);
                BottomToolbar.AddButton(deleteSelectedItems);
            }
        }

        private ActionButton GetNewCategoryActionButton()
        {
            // The nested initializer sets Title on the action's existing ActionDescription instead
            // of assigning a new one, which matches the statement form in GetNewFileActionButton.
            ActionButton result = new ActionButton(
                    new NewAction<MediaCategory>(this, this.EntityTitle)
                    {
                        UseExplicitEntityType = true,
                        ActionDescription =
                        {
                            Title = Config<Constants.UI.ActionsUI>.Current.NewCategoryActionTitle
                        }
                    });
            return result;
        }

        private ActionButton GetNewFileActionButton()
        {
            NewAction<MediaFile> action = new NewAction<MediaFile>(this, this.EntityTitle);
            action.ActionDescription.Title = Config<Constants.UI.ActionsUI>.Current.NewFileActionTitle;
            ActionButton result = new ActionButton(action);
            return result;
        }
    }
}
