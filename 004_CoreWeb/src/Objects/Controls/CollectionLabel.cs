using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using System;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls
{
	/// <summary>
	/// Admin label for a collection, styled with the admin label class.
	/// </summary>
	public class CollectionLabel<T> : norteNia.BLL.Controls.CollectionLabel<T> where T : class, IBusinessObject, new()
	{
		public CollectionLabel() : base()
		{
			base.CssClass = Config<CssConstants>.Current.AdminLabelClass;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if(string.IsNullOrEmpty(base.Text))
			{
				// An empty label gets the hide class appended, so the row disappears without
				// removing the control.
				base.CssClass = string.Format("{0} {1}", CssClass, Config<CssConstants>.Current.HideRowClass);
			}
		}
	}
}
