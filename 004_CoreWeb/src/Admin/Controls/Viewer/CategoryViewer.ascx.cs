/*
 * Shows a category with its image and with dates taken from the log. Init binds the image list and
 * its caption. Load then looks up the creation and last change records by category ID and formats
 * their times into the date labels.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;
	using System.Collections.Generic;

	using Core.DBO.Config.Categories;
	using Core.DBO.Entity.Categories;
	using Core.DBO.Entity.Logging;
	using Core.DBO.Entity.Products;
	using Core.DBO.Service.Logging;
	using Core.DBO.Static;
	using Core.Web.Objects.Upload;

	using norteNia.Core.Config.Constants;

	public partial class CategoryViewer : Core.Web.Objects.Controls.BeanViewerControl<Category> {
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			// The image list is set only when the category has an image, but the descriptor is set
			// either way.
			if (this.Entity != null && this.Entity.Image != null) {
				this.CategoryImages.Images = new List<Core.DBO.Entity.Media.IImage>() { this.Entity.Image };
			}
			this.CategoryImages.ImageDescriptor = CategoryImageDescriptor.Instance;

			this.ImageFieldView.Text = string.Format("{0}:", Config<CategoryConfig>.Current.Image);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// A category without an ID has no log records to look up, so both date labels are left
			// unset.
			if (this.Entity == null || !this.Entity.CategoryID.HasValue) {
				return;
			}

			this.SetCreationDate();
			this.SetLastModifyDate();
		}

		private void SetCreationDate() {
			LogRecord logRecord = LogRecordService.Instance.GetCreationLogRecord(LoggableEntityTypes.Category, this.Entity.CategoryID.Value);
			// A missing record leaves the label untouched.
			if (logRecord == null) {
				return;
			}

			this.CreationDateLabel.Text = this.FormatProvider.FormatDate(logRecord.ModificationTime);
		}

		private void SetLastModifyDate() {
			LogRecord logRecord = LogRecordService.Instance.GetLastLogRecord(LoggableEntityTypes.Category, this.Entity.CategoryID.Value);
			if (logRecord == null) {
				return;
			}

			this.LastModifyDateLabel.Text = this.FormatProvider.FormatDate(logRecord.ModificationTime);
		}
	}
}
