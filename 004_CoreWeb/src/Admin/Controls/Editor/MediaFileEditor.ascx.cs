/*
 * Admin form control for a media file. It sets up the upload field with its session key,
 * configured upload directory and maximum size. After a save it logs the change through
 * EntityLogger as either a creation or an update. Whether the save was a creation is recorded in
 * the EntitySaving handler, before the save, and read in the EntitySaved handler afterwards, so
 * the two events must fire in that order within the same request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.Media;
using Core.Web.Admin.Controls.FileUpload;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using Core.DBO.Static;
using Core.BLL.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class MediaFileEditor : Core.Web.Objects.Controls.BeanEditorControl<MediaFile>
    {
        #region Class Members
                
        /// <summary>
        /// Set by MediaFileEditorEntitySaving and read by MediaFileEditorEntitySaved. If the saving
        /// handler did not run first, it keeps its default false and the save is logged as an
        /// update.
        /// </summary>
        private bool isEntityNewBeforeSave;

        #endregion
        
        #region Control Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The upload directory is the base virtual URL joined to the configured media files
            // directory.
            this.File.SessionKey = typeof(MediaFile).Name;
            this.File.UploadDirectory = Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.MediaFilesDirectory;
            this.File.Options.MaxFileSize = Config<UploadConfig>.Current.MediaFilesMaximumSize;

            this.EntitySaving += new EventHandler<EventArgs<MediaFile>>(this.MediaFileEditorEntitySaving);
            this.EntitySaved += new EventHandler<EntityActionEventArgs<MediaFile>>(this.MediaFileEditorEntitySaved);
        }

        #endregion

        #region Class Members

        /// <summary>
        /// Logs Creation when the entity was new before saving, and Update otherwise. Nothing is
        /// logged without an entity.
        /// </summary>
        private void MediaFileEditorEntitySaved(object sender, EntityActionEventArgs<MediaFile> e)
        {
            if (this.Entity == null)
            {
                return;
            }

            var modificationType = isEntityNewBeforeSave ? ModificationTypes.Creation : ModificationTypes.Update;

            EntityLogger.Notify(this.Entity, modificationType);
        }

        /// <summary>
        /// Records IsNew before the save runs, because the saved handler uses it after the save.
        /// With no entity the flag is reset to false.
        /// </summary>
        private void MediaFileEditorEntitySaving(object sender, EventArgs<MediaFile> e)
        {
            if (this.Entity == null)
            {
                this.isEntityNewBeforeSave = false;
                return;
            }

            this.isEntityNewBeforeSave = this.Entity.IsNew;
        }

        #endregion
    }
}
