using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Editor
{
	/// <summary>
	/// This class represents webcontrol for editing
	/// advertisement source properties
	/// </summary>
	public class AdvertisementSourceEditor : Core.Web.Objects.Controls.BeanEditorControl<AdvertisementSource>
	{
		#region Controls

		protected norteNia.Controls.CollapsableBox Messages;
		
		protected Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected Core.Web.Objects.Controls.TextBox Title;
		
		#endregion
		
		#region Overrides	
		
		/// <summary>
		/// Sets extended values of the entity
		/// </summary>
		protected override void SetExtendedValues()
		{
			// A newly created source starts with a count of zero; existing sources keep their
			// count.
			if (this.Entity.IsNew)
			{
				this.Entity.Count = 0;
			}
		}
		
		/// <summary>
		/// Saves view
		/// </summary>
		public override void Save()
		{
			// Check if there exists advertisement source with entered title
			ICriterion criterion = Expression.And(
				Expression.Equal("Title", this.Title.Text),
				Expression.Equal("IsDeleted", true.ToString()));
			// A soft-deleted source with the same title is restored instead of inserting a
			// duplicate; the entity is swapped before saving so the old record is reused.
			AdvertisementSource advertisementSource = Factory<AdvertisementSource>.Current.GetUniqueResult(criterion);
			if (advertisementSource != null && this.Entity.IsNew)
			{
				// Validity is forced because the restored record would otherwise fail the
				// uniqueness check on its own title.
				this.IsValid = true;
				this.Entity = advertisementSource;
				this.Entity.IsDeleted = false;
				base.Save();
			}
			else
			{
				base.Save();
			}
		}
		#endregion
	}
}
