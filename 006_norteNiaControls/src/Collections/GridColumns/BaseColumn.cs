using System;
using System.Collections.Generic;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Constants;
using System.Web.UI;
using norteNia.Core.Utilities;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Represents base class for all hierarchy of a columns classes. On the base level is
	/// responsible for defining basic behavior required by any column, such as receiving
	/// a command from the browser and providing a reference to a parent row collection.
	/// </summary>
	public abstract class BaseColumn
	{
		private string header;
		private string headerKey;
		private string actionTemplate;
		private string actionPattern;
		private int width;
		private IObjectFormatter formatProvider;
		private IRowCollection rowCollection;
		/// <summary>
		/// Columns start with the clickable hand style; subclasses and callers may replace it.
		/// </summary>
		private string cssClass = Config<CssConstants>.Current.HandCssClass;
		private string inactiveCssClass = string.Empty;
		private bool isClickable = true;
		private bool visible = true;
		private string clientClick;
		private IBaseEntityConfig entityConfig;

		/// <summary>
		/// An event which is raised whenever a column receives postback
		/// </summary>
		public event PostbackEventHandler Click;

		/// <summary>
		/// Reference to the row collection which owns this column.
		/// </summary>
		public IRowCollection RowCollection
		{
			get { return rowCollection; }
			set { rowCollection = value; }
		}

		/// <summary>
		/// Header of the column.
		/// </summary>
		public string Header
		{
			get { return header; }
			set { header = value; }
		}
		
		/// <summary>
		/// String representation of a css class to render for column's contents.
		/// </summary>
		public string CssClass
		{
			get { return cssClass; }
			set {cssClass = value; }
		}

		/// <summary>
		/// String representation of a css class to render for column's contents
		/// in case when the column is inactive (see IsActive method).
		/// </summary>
		public string InactiveCssClass
		{
			get { return inactiveCssClass; }
			set { inactiveCssClass = value; }
		}

		/// <summary>
		/// Determines if the column is visible.
		/// </summary>
		public virtual bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// Determines if column is clickable and needs to send a postback
		/// when it's rendered.
		/// </summary>
		public virtual bool IsClickable
		{
			get { return isClickable; }
			set { isClickable = value; }
		}

		/// <summary>
		/// Width of the column in pixels.
		/// </summary>
		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Template to use for postback if column needs to send a postback.
		/// </summary>
		public virtual string ActionTemplate
		{
			get { return actionTemplate; }
			set { actionTemplate = value; }
		}

		/// <summary>
		/// Regular expression which is used to find and parse a postback.
		/// </summary>
		public virtual string ActionPattern
		{
			get { return actionPattern; }
			set { actionPattern = value; }
		}

		/// <summary>
		/// Stores an instance of the IObjectFormatter which formats values of the properties
		/// which correspond to this column.
		/// </summary>
		public virtual IObjectFormatter FormatProvider
		{
			get
			{
				// Resolved lazily from the container on first use, so a formatter assigned through
				// the setter before first read is never replaced.
				if (formatProvider == null)
				{
					formatProvider = IoC.Resolve<IObjectFormatter>();
				}

				return formatProvider;
			}
			set { formatProvider = value; }
		}

		/// <summary>
		/// Gets and sets a code of a javascript function to execute when the column is clicked.
		/// </summary>
		public string ClientClick
		{
			get { return clientClick; }
			set{clientClick = value;}
		}

		/// <summary>
		/// Stores a path to translation key to look for when translating column header with:
		/// GridMetadataProvider: look for current resource for the key in a form: GridKey + '_' + 
		/// GridColumnHeaderNamePrefix + HeaderKey. If none found proceed to
		/// GridMetadataProvider.DefaultResource.
		/// GridMetadataProvider.DefaultResource: will look first for a key in a form:
		/// EntityTitleAttribute.Value + '_' + GridColumnHeaderNamePrefix + HeaderKey and in case 
		/// if not found will look for
		/// GridColumnHeaderNamePrefix + HeaderKey
		/// </summary>
		public string HeaderKey
		{
			get { return headerKey; }
			set { headerKey = value; }
		}

		/// <summary>
		/// Determines if on the client rendered this column's perform
		/// ask for confirmation.
		/// </summary>
		public virtual bool NeedConfirmation
		{
			get{return false;}
		}

		/// <summary>
		/// Stores help information about the entity the column is displaying.
		/// </summary>
		public IBaseEntityConfig EntityConfig
		{
			get { return entityConfig; }
			set { entityConfig = value; }
		}

		/// <summary>
		/// Handler of the command which comes from the browser.
		/// </summary>
		/// <param name="args">dictionary of parameters which are came with the postback.
		/// Parameters are parsed with the ActionPattern.</param>
		public virtual void ColumnClickHandler(Dictionary<string, string> args)
		{
			int id;
			// The integer overload runs only when the id key is present and parses, and it runs
			// before Click subscribers; the Click event is raised for every postback, with or
			// without an id.
			if (args.ContainsKey(Config<GridConfig>.Current.ItemClickActionIDKey) && 
					int.TryParse(args[Config<GridConfig>.Current.ItemClickActionIDKey], out id))
			{
				ColumnClickHandler(id);
			}
		
			// Copied to a local so the null check and the call see the same delegate.
			PostbackEventHandler handler = Click;
			if(handler!=null)
			{
				handler(args);
			}
		}

		/// <summary>
		/// Handler of the command which comes from the browser.
		/// </summary>
		/// <param name="id">called when the command has integer argument, which is
		/// retreived by parsing with the the ActionPattern.</param>
		public virtual void ColumnClickHandler(int id)
		{
		}

		/// <summary>
		/// Gets a text to prompt to user if NeedConfirmation is true.
		/// </summary>
		/// <param name="item">Instance of an item, corresponding to the proper row in
		/// a parent grid.</param>
		/// <returns></returns>
		public virtual string GetConfirmationText(IBusinessObject item)
		{
			// Null means no confirmation text; only overrides that also set NeedConfirmation are
			// expected to supply one.
			return null;
		}

		/// <summary>
		/// If IsClickable is true determines weather column is active and thus
		/// client supposed to render it so.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public virtual bool IsActive(IBusinessObject item)
		{
			// Default is always active; subclasses narrow this by row mode.
			return true;
		}
	}
}
