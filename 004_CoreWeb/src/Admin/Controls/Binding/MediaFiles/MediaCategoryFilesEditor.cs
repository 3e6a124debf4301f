/*
 * Binds a media category to its MediaFile entities through MediaFileMediaCategory links, the
 * category being the main entity here.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Media;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Binding.MediaFiles
{
	public class MediaCategoryFilesEditor : BindingEditorControl<MediaCategory, MediaFile, MediaFileMediaCategory>
	{
		protected override void OnInit(EventArgs e)
		{
			// The flag is set before base.OnInit runs, so the base initialization already sees it.
			this.ReversedBindingEntity = true;
			base.OnInit(e);
		}
	}
}
