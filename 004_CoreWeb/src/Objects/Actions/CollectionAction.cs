/*
 * Base for actions that work on a collection editor control, which is kept in a settable property.
 * The action is visible only when the base allows it and the collection has items that are not
 * new.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using System.Web;

namespace Core.Web.Objects.Actions
{
	public abstract class CollectionAction<T> : AbstractAction where T : class,IBusinessObject,new()
	{
		public ICollectionEditorControl<T> Collection
		{
			get;set;
		}
		protected CollectionAction(ICollectionEditorControl<T> collection)
		{
			Collection = collection;
		}
		protected CollectionAction(ICollectionEditorControl<T> collection, IActionDescription actionDescription)
			: base(actionDescription)
		{
			Collection=collection;
		}
		public override bool Visible
		{
			get
			{
				if(!base.Visible)
				{
					return false;
				}
				// A null collection hides the action, and so does one where CountOfNotNewItems is
				// 0 because it holds only new items.
				return Collection != null && Collection.CountOfNotNewItems > 0;
			}
		}
	}
}
