using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;

namespace norteNia.Controls.Collections
{
	/// <summary>
	/// Represents the control which displays list of items of type T in the grid. 
	/// This grid supports CRUD functionality, has paging and ajax selection and update.
	/// </summary>
	/// <typeparam name="T">Type of items that are displayed in the grid's rows.</typeparam>
	public class DetailsGridView<T> : GridView<T>, IDetailsColumnHost where T : class, IBusinessObject, new()
	{
		/// <summary>
		/// Raised with the item found by key when a details column is clicked; with no subscribers
		/// nothing happens.
		/// </summary>
		public event EventHandler<EventArgs<T>> ItemDetailsClicked;

		private bool enableEdit; //field to store value of if simple items' click turns the row into edit mode
		/// <summary>
		/// Determines if simple items' click turns the row into edit mode.
		/// </summary>
		public bool EnableEdit
		{
			get { return enableEdit; }
			set { enableEdit = value; }
		}
	
		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="args"></param>
		protected override void ItemClickHandler(Dictionary<string, string> args)
		{
			// Clicks without an id key, or whose id does not parse as an integer, are ignored
			// silently.
			if(args.ContainsKey(Config.ItemClickActionIDKey))
			{
				int id;
				if (int.TryParse(args[Config.ItemClickActionIDKey], out id)){
					// When editing is enabled a click only switches the row to modify mode and no
					// item click event is raised.
					if (enableEdit){
						SetRowMode(id, GridRowMode.Modify);
					}
					else{
						T item = FindItem(id);
						FireItemClickEvent(item);
					}
				}			
			}			
		}

		/// <summary>
		/// Raises the ItemDetailsClicked event passing the item with provided key.
		/// </summary>
		/// <param name="itemID">Key of the item to provide as raised event's parameter.</param>
		public void FireItemDetailsClickedEvent(int itemID)
		{
			T item = FindItem(itemID);
			FireItemDetailsClickedEvent(item);
		}

		private void FireItemDetailsClickedEvent(T item)
		{
			// Copying the delegate to a local first means a subscriber leaving between the null
			// check and the call cannot cause a null reference.
			EventHandler<EventArgs<T>> handler = ItemDetailsClicked;

			if (handler != null)
			{
				handler(this, new EventArgs<T>(item));
			}
		}
	}
}
