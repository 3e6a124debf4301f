/*
 * Extends the details grid so rows are split into groups: whenever Items is assigned, UpdateGroups
 * asks GetGroup for each item's ID and title, keeps each distinct group in order of first
 * appearance and lists the items under each title. Groups and GroupedItems live in Session under
 * keys prefixed with ClientID, so they last until Items is set again. When a group property and
 * GroupColumn are both set, the Order getter puts an ordering on the group property ahead of the
 * base ordering, and OrderedGroups sorts a copy of Groups in the same direction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections.Generic;

using norteNia.Core;
using norteNia.Core.Utilities;
using norteNia.Core.Extension;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections
{
	/// <summary>
	/// Represents ASP Grid View control with items separated into groups
	/// </summary>
	public class GroupGridView<T> : DetailsGridView<T>, IGroupCollection<T>
		where T : class, IBusinessObject, new()
	{
		/// <summary>
		/// Determines direction of Group column after its first sort
		/// </summary>
		private SortDirection defaultGroupColumnSortDirection;
		public virtual string GroupPropertyName { get; set; }
		public virtual string GroupIDPropertyName { get; set; }

		public SortDirection DefaultGroupColumnSortDirection
		{
			get
			{
				return defaultGroupColumnSortDirection;
			}
			set
			{
				defaultGroupColumnSortDirection = value;
			}
		}


		///<summary>
		/// Contains list of group pairs (group id, group name) ordered according to their appearance in items inside Grid 
		///</summary>
		public List<KeyValuePair<int?, string>> Groups
		{
			get
			{
				// A missing list is created and stored, so callers always get the session instance
				// itself and changes to it are kept.
				List<KeyValuePair<int?, string>> groups = Session[ClientID + Config.LevelsSessionKey] as List<KeyValuePair<int?, string>>;
				if (groups == null)
				{
					groups = new List<KeyValuePair<int?, string>>();
					Session[ClientID + Config.LevelsSessionKey] = groups;
				}
				return groups;
			}
			set
			{
				Session[ClientID + Config.LevelsSessionKey] = value;
			}
		}

		public Dictionary<string, List<T>> GroupedItems
		{
			get
			{
				// Keyed by group title, not by group ID.
				Dictionary<string, List<T>> groupedItems = Session[ClientID + Config.GroupedItemsSessionKey] as Dictionary<string, List<T>>;
				if (groupedItems == null)
				{
					groupedItems = new Dictionary<string, List<T>>();
					Session[ClientID + Config.GroupedItemsSessionKey] = groupedItems;
				}
				return groupedItems;
			}
			set
			{
				Session[ClientID + Config.GroupedItemsSessionKey] = value;
			}
		}

		private KeyValuePairComparer<int?, string> groupsComparer = new KeyValuePairComparer<int?, string>();

		public KeyValuePairComparer<int?, string> GroupsComparer
		{
			get 
			{
				return groupsComparer;
			}
			set 
			{
				groupsComparer = value;
			}
		}
		

		private List<ActionColumn> groupActionColumns = new List<ActionColumn>();
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public List<ActionColumn> GroupActionColumns
		{
			get
			{
				return groupActionColumns;
			}
			set
			{
				groupActionColumns = value;
			}
		}

		/// <summary>
		/// Returns grouping data info (group identifier and title) for supplied object.
		/// Override this method to take control over grouping. 
		/// </summary>
		public virtual KeyValuePair<int?, string> GetGroup(T item)
		{
			int? id = null;
			// The ID is read only when the property is named and mapped; a value that is not an
			// int gives null.
			if (! string.IsNullOrEmpty(GroupIDPropertyName) && item.PropertyMapping.ContainsProperty(GroupIDPropertyName))
			{
				id = item.GetProperty(GroupIDPropertyName) as int?;
			}
			string title = string.Empty;
			if (!string.IsNullOrEmpty(GroupPropertyName) && item.PropertyMapping.ContainsProperty(GroupPropertyName))
			{
				title = (item.GetProperty(GroupPropertyName) as string).NullSafe();
			}
			// E.g. an item in group 3 titled "A" gives (3, "A"); with no group properties set it
			// gives (null, "").
			return new KeyValuePair<int?, string>(id, title);
		}

		#region IGroupCollection<T> Members

		IEnumerable<KeyValuePair<int?, string>> IGroupCollection<T>.Groups
		{
			get { return Groups; }
		}

		IDictionary<string, List<T>> IGroupCollection<T>.GroupedItems
		{
			get { return GroupedItems; }
		}

		public IEnumerable<KeyValuePair<int?, string>> OrderedGroups
		{
			get 
			{
				if (!string.IsNullOrEmpty(GroupColumn))
				{
					// The comparer follows the current sort direction of GroupColumn; without a
					// GroupColumn it keeps its previous Reverse setting.
					GroupsComparer.Reverse = GetSortDirection(GroupColumn).Equals(SortDirection.Descending);
				}
				// Sorting a copy leaves the stored Groups in first-appearance order.
				List<KeyValuePair<int?, string>> groups = new List<KeyValuePair<int?, string>>(Groups);
				groups.Sort(GroupsComparer);
				return groups;
			}
		}

		public string GroupColumn { get; set; }

		#endregion


		public override List<T> Items
		{
			get
			{
				return base.Items;
			}
			protected set
			{
				base.Items = value;
				// Every assignment regroups, so Groups and GroupedItems always match the latest
				// items.
				UpdateGroups();
			}
		}

		public override norteNia.DAL.Queries.Orders.IOrderExpression Order
		{
			get
			{
				norteNia.DAL.Queries.Orders.IOrderExpression orderExpression = base.Order;
				if (! string.IsNullOrEmpty(GroupPropertyName) && !string.IsNullOrEmpty(GroupColumn))
				{
					bool expressionExists = false;
					if (orderExpression != null)
					{
						// Looks for an existing ordering on the group property so it is not added
						// twice.
						foreach (norteNia.DAL.Queries.Orders.IOrderExpression orderEx in orderExpression.GetInnerExpressions())
						{
							norteNia.DAL.Queries.Orders.Order order = orderEx as norteNia.DAL.Queries.Orders.Order;
							if (order != null && order.Property.PropertyName.Equals(GroupPropertyName))
							{
								expressionExists = true;
								break;
							}
						}
					}
					if (!expressionExists)
					{
						bool direction = true;
						if (SortDirections.ContainsKey(GroupColumn))
						{
							direction = SortDirections[GroupColumn];
						}
						// The group ordering goes first, ascending unless SortDirections says
						// otherwise; e.g. a base order by name with group property category orders
						// by category, then name.
						orderExpression = new norteNia.DAL.Queries.Orders.Order(GroupPropertyName, direction).Add(orderExpression);
					}
				}
				return orderExpression;
			}
		}

		protected override void InitializeColumnsSortDirections()
		{
			// Noted before the base call so the group column default is applied only when sort
			// directions are first created, not over a later user sort.
			bool initializeSortDirection = SortDirections == null;
			base.InitializeColumnsSortDirections();

			if (initializeSortDirection && SortDirections != null && !string.IsNullOrEmpty(GroupColumn))
			{
				// True stands for ascending here.
				SortDirections[GroupColumn] = DefaultGroupColumnSortDirection.Equals(SortDirection.Ascending);
			}

		}

		public override Renderers.IControlRenderer Renderer
		{
			set
			{
				// The renderer must implement IGroupGridViewRenderer<T> and receives this grid
				// both as Grid and as GroupGrid.
				IGroupGridViewRenderer<T> groupRenderer = value as IGroupGridViewRenderer<T>;
				if (groupRenderer == null)
				{
					throw new System.ArgumentException("Renderer for GridView<T> should implement IGroupGridViewRenderer<T>.");
				}

				groupRenderer.Grid = this;
				groupRenderer.GroupGrid = this;
				base.Renderer = value;
			}
		}


		public override norteNia.Controls.Renderers.IControlRenderer DefaultRenderer
		{
			get
			{
				return new GroupGridViewRenderer<T>();
			}
		}


		/// <summary>
		/// Updates list of existing groups and seperates items into groups.
		/// </summary>
		protected virtual void UpdateGroups()
		{
			Groups.Clear();
			GroupedItems.Clear();
			foreach (T entity in Items)
			{
				KeyValuePair<int?, string> group = GetGroup(entity);
				// Groups merge by title: items titled A, B, A give Groups [A, B] and GroupedItems
				// A with two items, B with one; two IDs sharing a title keep only the first pair.
				if (!GroupedItems.ContainsKey(group.Value))
				{
					Groups.Add(group);
					GroupedItems[group.Value] = new List<T>();
				}
				GroupedItems[group.Value].Add(entity);

			}
			//provide groups for group actions
			foreach (ActionColumn actionColumn in GroupActionColumns)
			{
				// Only group action columns implementing IGroupGridViewAction receive the group
				// list, and they all share the same list instance.
				IGroupGridViewAction action = actionColumn as IGroupGridViewAction;
				if (action != null)
				{
					action.Groups = Groups;
				}
			}
		}

		#region Event handlers

		protected override void OnInit(EventArgs e)
		{
			// Group action column handlers are registered after the base initialisation, each
			// under its column's pattern.
			base.OnInit(e);
			foreach (ActionColumn column in GroupActionColumns)
			{
				// attach handler to actions
				AddHandler(column.ActionPattern, column.ColumnClickHandler);
			}
		}

		#endregion
	}
}
