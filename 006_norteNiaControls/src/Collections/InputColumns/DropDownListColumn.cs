using System;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// Represents a column which display a drop down list as an input.
	/// </summary>
	public class DropDownListColumn:ClonerInputColumn
	{
		#region constants

		private const string invalidTemplateInputExceptionText = "template input for this column doesn't inherit drop down list";

		#endregion

		/// <summary>
		/// See ClonerInputColumn.
		/// </summary>
		/// <returns></returns>
		protected override IValidatorInput CreateInput()
		{
			return new DropDownList();
		}

		/// <summary>
		/// Forces the list currently bound to the input to be binded.
		/// Can be set to true and qerried witht the DataBind method.
		/// </summary>
		public bool IsForceDataBind { get; set; }

		/// <summary>
		/// See ClonerInputColumn.
		/// </summary>
		/// <param name="sourceInput"></param>
		/// <param name="destinationInput"></param>
		/// <param name="calledBeforeAddingToContainer"></param>
		protected override void CopyProperties(IValidatorInput sourceInput, IValidatorInput destinationInput, bool calledBeforeAddingToContainer)
		{
			//style attributes have to be copied only before adding to the container
			//because adding to the container will copy the style from the original
			//to the clone again
			DropDownList grid;
			if (calledBeforeAddingToContainer)
			{
				// The source must be a drop-down list, but a destination of another type is
				// silently skipped.
				grid = destinationInput as DropDownList;

				DropDownList source = sourceInput as DropDownList;

				if (source == null)
				{
					throw new InvalidCastException(invalidTemplateInputExceptionText);
				}

				if (grid != null)
				{
					grid.EnableTheming = source.EnableTheming;
					grid.SkinID = source.SkinID;
					grid.AccessKey = source.AccessKey;
					grid.AppendDataBoundItems = source.AppendDataBoundItems;
					grid.AppRelativeTemplateSourceDirectory = source.AppRelativeTemplateSourceDirectory;
					grid.AutoPostBack = source.AutoPostBack;
					grid.BackColor = source.BackColor;
					grid.BorderColor = source.BorderColor;
					grid.BorderStyle = source.BorderStyle;
					grid.BorderWidth = source.BorderWidth;
					grid.CausesValidation = source.CausesValidation;
					grid.Condition = source.Condition;
					grid.ControlPermission = source.ControlPermission;
					grid.DataMember = source.DataMember;
					// The data source is shared by reference with the template, not duplicated.
					grid.DataSource = source.DataSource;
					grid.DataSourceID = source.DataSourceID;
					grid.DataTextField = source.DataTextField;
					grid.DataTextFormatString = source.DataTextFormatString;
					grid.DataValueField = source.DataValueField;
					grid.Enabled = source.Enabled;
					grid.EnableViewState = source.EnableViewState;
					grid.ErrorMessage = source.ErrorMessage;
					grid.Factory = source.Factory;
					grid.ForeColor = source.ForeColor;
					grid.Height = source.Height;
					grid.IsValid = source.IsValid;
					
					grid.MinimalPermissionLevel = source.MinimalPermissionLevel;
					grid.OrderField = source.OrderField;
					grid.PropertyValue = source.PropertyValue;
					grid.SelectedIndex = source.SelectedIndex;
					grid.StaticCollection = source.StaticCollection;
					grid.TextField = source.TextField;
					grid.ToolTip = source.ToolTip;
					grid.ValidationGroup = source.ValidationGroup;
					grid.Visible = source.Visible;
					grid.Width = source.Width;

					grid.DefaultItemEnabled = source.DefaultItemEnabled;
					// The default item text and value are copied only when the default item is
					// enabled.
					if (grid.DefaultItemEnabled)
					{
						grid.DefaultItemText = source.DefaultItemText;
						grid.DefaultItemValue = source.DefaultItemValue;
					}

					// The column's ControlCssClass takes precedence; the template's class is used
					// only when it is empty.
					if(string.IsNullOrEmpty(ControlCssClass))
					{
						grid.CssClass = source.CssClass;
					}
					else
					{
						grid.CssClass = ControlCssClass;
					}
				}
			}
		}

		/// <summary>
		/// See ClonerInputColumn.
		/// </summary>
		/// <param name="sourceInput"></param>
		/// <param name="destinationInput"></param>
		/// <param name="calledBeforeAddingToContainer"></param>
		protected override void CopyData(IValidatorInput sourceInput, IValidatorInput destinationInput, bool calledBeforeAddingToContainer)
		{
			// Binding happens only after the input is in a container, so it runs against the
			// properties copied earlier.
			if (!calledBeforeAddingToContainer)
			{
				DropDownList grid = destinationInput as DropDownList;
				if (grid != null)
				{
					// The force flag is pushed into the list's template right before binding.
					grid.Template.IsForceDataBind = IsForceDataBind;
					grid.DataBind();
				}
			}
		}
	}
}
