using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Config;

using Core.DBO.Entity.Media;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// Represents a filter that allows to select media files category. 
	/// </summary>
	public class MediaFilesCategoryFilter : ManyToManyFilter<MediaCategory, MediaFile, MediaFileMediaCategory>
	{
		protected override void OnInit(System.EventArgs e)
		{
			// Set before base.OnInit so the base filter sees the reversed binding while it
			// initialises.
			ReversedBindingEntity = true;
			base.OnInit(e);
		}
	}
}
