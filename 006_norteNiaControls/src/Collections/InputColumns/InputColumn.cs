using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Inputs;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// A base class for any other type of the input columns 
	/// (column which should be rendered as an input control).
	/// </summary>
	public abstract class InputColumn
	{
		private string cssClass = string.Empty;
		private string controlCssClass = string.Empty;
		private string propertyName = string.Empty;
		/// <summary>
		/// Every column starts with a renderer that shows validation errors; setting null turns
		/// view rendering off.
		/// </summary>
		private IFieldViewRenderer fieldViewRenderer = new DefaultFieldViewRenderer();
		private bool editableForNewItemsOnly;
		/// <summary>
		/// Keyed by primary key, so there is one input per row, reused across calls.
		/// </summary>
		private readonly Dictionary<int?, IValidatorInput>inputs = new Dictionary<int?, IValidatorInput>();
		private IList<string> selectColumnsProperties = new List<string>();
		private const char selectColumnsPropertiesDelimiter = ',';
		private string viewPropertyName;

		/// <summary>
		/// Creates an input which is compatible witht current column.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public abstract IValidatorInput CreateControl(int? primaryKey);

		/// <summary>
		/// Indicates that this input should be created only for the new rows
		/// (used with ShowFooter property of the parent grid.
		/// </summary>
		public bool EditableForNewItemsOnly
		{
			get { return editableForNewItemsOnly; }
			set { editableForNewItemsOnly = value; }
		}

		/// <summary>
		/// Gets or sets a css class which is rendered out for all cell
		/// in a parent grid which corresponds to this column.
		/// </summary>
		public virtual string CssClass
		{
			get { return cssClass; }
			set { cssClass = value; }
		}

		/// <summary>
		/// Gets or sets a css class which is rendered out to any input on the client
		/// or in view state corresponing to this column.
		/// </summary>
		public virtual string ControlCssClass
		{
			get{return controlCssClass;}
			set{controlCssClass = value;}
		}

		/// <summary>
		/// Stores a property name which this column should be bound.
		/// </summary>
		public virtual string PropertyName
		{
			get { return propertyName; }
			set { propertyName = value; }
		}

		/// <summary>
		/// Stores a name of the property which is supposed to be used in a 
		/// view mode. If not specified takes property name.
		/// </summary>
		public string ViewPropertyName
		{
			get
			{
				// Both null and empty fall back to PropertyName.
				if (string.IsNullOrEmpty(viewPropertyName))
				{
					return propertyName;
				}
				else
				{
					return viewPropertyName;
				}
			}
			set { viewPropertyName = value; }
		}

		/// <summary>
		/// Responsible for rendering a content of the parent grid cell when
		/// the row is in a view mode.
		/// </summary>
		public virtual IFieldViewRenderer FieldViewRenderer
		{
			get { return fieldViewRenderer; }
			set { fieldViewRenderer = value; }
		}

		/// <summary>
		/// Stores a list of additional properties which should be selected for all items
		/// represented by the parent grid. This is usefull when additional data have to be
		/// loaded into input column's content.
		/// </summary>
		public virtual IList<string> SelectColumnsProperties
		{
			get { return selectColumnsProperties; }
			set { selectColumnsProperties = value; }
		}

		/// <summary>
		/// The same as SelectColumnsProperties but as a string (comma delimeted case sensitive).
		/// </summary>
		public string SelectColumns
		{
			set
			{
				// Throws on null. Entries are not trimmed and matching is case-sensitive, so "A,
				// B" adds " B"; duplicates are skipped. Setting it only appends to the list and
				// never clears it.
				string[] columns = value.Split(selectColumnsPropertiesDelimiter);
				foreach (string column in columns)
				{
					if(!selectColumnsProperties.Contains(column))
					{
						selectColumnsProperties.Add(column);
					}
				}
			}
		}

		/// <summary>
		/// Stores instances of the inputs which have been already created and cached in the 
		/// IRowCollection.DataBound handler for each row of the parent grid.
		/// </summary>
		protected Dictionary<int?, IValidatorInput> Inputs
		{
			get { return inputs; }
		}

		/// <summary>
		/// Returns a cached input or creates a new one if none exits from data bound staved in Inputs
		/// dictionary.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual IValidatorInput GetControl(int? id)
		{
			IValidatorInput result = null;
			// A null id gets no input and is not cached; callers must handle a null result.
			if (id != null)
			{
				if (inputs.ContainsKey(id))
				{
					result = inputs[id];
				}
				else
				{
					result = CreateControl(id);
					// Caching keeps the same control instance for a row, so posted values and
					// state stay attached to that instance.
					inputs[id] = result;
				}
			}

			return result;
		}

		/// <summary>
		/// Provides to the ancestor classes possibility to initialize input with any
		/// required logic. Called by the IRowCollection.DataBound when the item is bound
		/// to the grid.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="item"></param>
		public virtual void InitializeInput(IValidatorInput input, object item)
		{
		}

		/// <summary>
		/// Determines weather the input to create is editable or not.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public virtual bool IsEditable(IBusinessObject item)
		{
			bool result = true;
			// With the flag set, only new items are editable; a null item still counts as
			// editable.
			if (EditableForNewItemsOnly && item != null)
				result = item.IsNew;

			return result;
		}

		/// <summary>
		/// Adds an input to an IControlContainer which should be specified argument of the parent grid's template.
		/// </summary>
		/// <param name="container"></param>
		/// <param name="input"></param>
		public virtual void AddToContainer(IControlContainer container, IValidatorInput input)
		{
			Control control = input as Control;
			// Inputs that are not Web controls are skipped silently, both here and when rendering.
			if (control != null)
			{
				container.AddControl(control);
			}
		}

		/// <summary>
		/// Used by client to render markup for this input column.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="input"></param>
		public virtual void RenderControl(HtmlTextWriter writer, IValidatorInput input)
		{
			Control control = input as Control;
			if (control != null)
			{
				control.RenderControl(writer);
			}
		}

		/// <summary>
		/// Used by client to render markup for this column's view meaning when
		/// the parent grid's row renders out in view mode and column calls it's
		/// FieldViewRenderer.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="input"></param>
		public virtual void RenderFieldView(HtmlTextWriter writer, IValidatorInput input)
		{
			if (FieldViewRenderer != null)
			{
				FieldViewRenderer.RenderFieldView(writer, input);
			}
		}
	}
}
