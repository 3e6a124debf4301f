using System.Collections.Generic;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Filters;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Media;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// Represents control that allows user to filter media files by their type.
	/// </summary>
	public class MediaFilesTypeFilter : System.Web.UI.WebControls.DropDownList, IFilterControl, IValidator
	{
		private IEnumerable<MediaFileType> mediaFileTypes = new List<MediaFileType>();
		private Dictionary<string, MediaFileFilter> fileFilters = new Dictionary<string, MediaFileFilter>();
		private string defaultItemText = Config<ControlConstants>.Current.DropDownListDefaultItemText;
		private string defaultItemValue = string.Empty;
		private bool defaultItemEnabled = true;
		private bool renderColons = true;

		#region IValidator Implementation

		/// <summary>
		/// Validates a user input by verifying that this input matched the involved rules.
		/// </summary>
		public void Validate() { }

		/// <summary>
		/// Gets or sets a value indicating whether the validation was successful.
		/// </summary>
		public bool IsValid
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Gets or sets the message that is displayed when validation fails.
		/// </summary>
		public string ErrorMessage
		{
			get { return string.Empty; }
			set { }
		}
		#endregion

		/// <summary>
		/// Gets or sets the name of the filtered condition.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Gets filter condition.
		/// </summary>
		public ICriterion FilterExpression
		{
			get
			{
				// Returns null (no filtering) for the default item or a value not in
				// MediaFileTypes.
				if (string.IsNullOrEmpty(SelectedValue) || !fileFilters.ContainsKey(SelectedValue))
					return null;

				return fileFilters[SelectedValue].Condition;
			}
		}

		/// <summary>
		/// Loads filter condition from specific location.
		/// </summary>
		public void LoadFilterExpression()
		{
			object obj = SessionSelectedValue;

			if (obj is string)
			{
				string value = obj as string;

				// A stored value is restored only if it is still among the items, so a removed
				// type falls back to the default.
				if (Items.FindByValue(value) != null)
					SelectedValue = value;
			}
		}

		/// <summary>
		/// Saves filter condition to specific location.
		/// </summary>
		public void SaveFilterExpression()
		{
			SessionSelectedValue = SelectedValue;
		}

		/// <summary>
		/// Clears filter condition from specific location.
		/// </summary>
		public void ClearFilterExpression()
		{
			SessionSelectedValue = null;
		}

		/// <summary>
		/// Returns a user-specific objects which the filter has to search in.
		/// </summary>
		public string SearchReference { get; set; }

		/// <summary>
		/// Returns an entity config for which the filter has to find the field TitleKey from.
		/// </summary>
		public IBaseEntityConfig EntityConfig { get; set; }

		/// <summary>
		/// Returns a key to find a title from the the entity config.
		/// </summary>
		public string TitleKey { get; set; }
		public bool RenderColons
		{
			get { return renderColons; }
			set { renderColons = value; }
		}

		/// <summary>
		/// Specifies a types of the files that should be listed in drop down list.
		/// </summary>
		public IEnumerable<MediaFileType> MediaFileTypes
		{
			get { return mediaFileTypes; }
			set
			{
				mediaFileTypes = value;
				// Lookup table is rebuilt on each assignment; list items are only rebuilt in
				// OnLoad.
				FillFileFilters();
			}
		}

		private object SessionSelectedValue
		{
			// Keyed by ClientID, so each filter instance on a page keeps its own selection per
			// session.
			get { return HttpContext.Current.Session[ClientID + Config<FiltersConfig>.Current.ValueSessionKey]; }
			set { HttpContext.Current.Session[ClientID + Config<FiltersConfig>.Current.ValueSessionKey] = value; }
		}

		/// <summary>
		/// Gets or Sets a value, indicates whether the default item is enabled or not.
		/// </summary>
		public virtual bool DefaultItemEnabled
		{
			get { return defaultItemEnabled; }
			set { defaultItemEnabled = value; }
		}

		/// <summary>
		/// Gets or Sets the default item text.
		/// </summary>
		public virtual string DefaultItemText
		{
			get { return defaultItemText; }
			set { defaultItemText = value; }
		}

		/// <summary>
		/// Gets or Sets the default item value.
		/// </summary>
		public virtual string DefaultItemValue
		{
			get { return defaultItemValue; }
			set { defaultItemValue = value; }
		}

		#region Control rendering logic

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			CssClass = Config<Core.Web.Constants.CssConstants>.Current.AdminFilterDropDownListClass;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Items are filled before restoring, since LoadFilterExpression checks the saved value
			// against Items.
			FillListItems();
			LoadFilterExpression();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// A title from the entity config overrides any Title set directly.
			if (EntityConfig != null && !string.IsNullOrEmpty(TitleKey) && EntityConfig.FieldStrings.ContainsKey(TitleKey))
				Title = EntityConfig.FieldStrings[TitleKey];

			// Appended on every PreRender, so a Title kept across requests would collect repeated
			// ": ".
			if (renderColons)
				Title += ": ";
		}
		#endregion

		private void FillFileFilters()
		{
			fileFilters = new Dictionary<string, MediaFileFilter>();

			// Titles are dictionary keys and list values: a duplicate title makes Add throw, and a
			// null title throws too.
			foreach (MediaFileType filter in mediaFileTypes)
				fileFilters.Add(filter.Title, filter.FileFilter);
		}

		private void FillListItems()
		{
			Items.Clear();

			if (DefaultItemEnabled)
				Items.Add(new ListItem(DefaultItemText, DefaultItemValue));

			foreach (MediaFileType filter in mediaFileTypes)
				Items.Add(new ListItem(filter.Title, filter.Title));
		}
	}
}
