using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using norteNia.Controls.Collections;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Orders;

namespace Core.Web.Controls.Common
{
	/// <summary>
	/// Drop-down that sets the order of a sortable control from a keyed set of order expressions
	/// and may keep the choice in session.
	/// </summary>
	public class SortChanger : Core.Web.Objects.Controls.DropDownList
	{
		#region Params

		private readonly Dictionary<string, IOrderExpression> sortingVariants =
			new Dictionary<string, IOrderExpression>();

		private ISortableControl sortableControl;

		private bool saveState = true;
		private string selectedSorting;
		private string defaultSorting;

		#endregion

		#region Properties

		public ISortableControl SortableControl
		{
			get { return this.sortableControl; }
			set
			{
				this.sortableControl = value;
				// Setting the target applies the current choice at once, so the order may be set
				// here and again in OnInit.
				SetSorting();
			}
		}

		public Dictionary<string, IOrderExpression> SortingVariants
		{
			get { return this.sortingVariants; }
		}

		public bool SaveState
		{
			get { return this.saveState; }
			set { this.saveState = value; }
		}

		/// <summary>
		/// Key of sorting instance.
		/// </summary>
		public string SelectedSorting
		{
			get
			{
				// The session key includes the client id, so two changers on one page keep
				// separate choices.
				if (SaveState && string.IsNullOrEmpty(this.selectedSorting))
					this.selectedSorting = this.Page.Session[ClientID + Config<SessionKeys>.Current.SortChangerSessionKey] as string;

				// With neither a stored nor a session value, the default is used; this value is
				// cached and not written back to session.
				if (string.IsNullOrEmpty(this.selectedSorting))
					this.selectedSorting = this.DefaultSorting;

				return this.selectedSorting;
			}
			set
			{
				this.selectedSorting = value;
				if (SaveState)
					this.Page.Session[ClientID + Config<SessionKeys>.Current.SortChangerSessionKey] = value;
			}
		}

		/// <summary>
		/// Key value of default sorting instance.
		/// </summary>
		public string DefaultSorting
		{
			get { return this.defaultSorting; }
			set { this.defaultSorting = value; }
		}

		#endregion

		#region Overrides

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			this.DefaultItemEnabled = false;
			this.SelectedIndexChanged += SortChanger_SelectedIndexChanged;
			// The sortable control and the variants are set by the hosting listing in its own
			// OnInit, which runs after this one: the choice is applied once all are initialized,
			// before the listing loads its items.
			this.Page.PreLoad += delegate { SetSorting(); };
		}

		private bool SetSorting()
		{
			// The list is filled first, so that its selected value is the stored or default
			// choice; the order is applied only when that value is a known variant.
			DataBind();
			if (SortableControl != null && !string.IsNullOrEmpty(SelectedSorting) &&
					SortingVariants.ContainsKey(this.SelectedValue))
			{
				this.SortableControl.Order = SortingVariants[this.SelectedValue];

				return true;
			}

			return false;
		}

		public override void DataBind()
		{
			// Items are built only on the first request; on postback the list comes from view
			// state, so variants added later are not shown until a fresh load.
			if (!this.Page.IsPostBack)
			{
				this.Items.Clear();

				if (DefaultItemEnabled)
					this.Items.Add(new System.Web.UI.WebControls.ListItem(DefaultItemText, DefaultItemValue));

				foreach (var orderingVariant in SortingVariants)
					this.Items.Add(new System.Web.UI.WebControls.ListItem(orderingVariant.Key, orderingVariant.Key));

				// A stored key that is no longer a variant is ignored and the first item stays
				// selected.
				if (this.Items.FindByValue(SelectedSorting) != null)
					this.SelectedValue = SelectedSorting;
			}
		}
		#endregion

		#region Event Handlers

		private void SortChanger_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Stored first, so a valid choice is kept in session even when no sortable control is
			// set.
			SelectedSorting = SelectedValue;

			if (SetSorting())
			{
				SortableControl.UpdateOrder();
			}
		}

		#endregion
	}
}
