using System;
using System.Collections;
using Core.DBO.Entity.Attributes;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes;
using norteNia.Validation.Configuration;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// This is the custom editor control for editing attribute multi values.
	/// </summary>
  /// <typeparam name="TMainEntity">The main entity</typeparam>
  /// <typeparam name="TBindingEntity">The binding entity</typeparam>
  public class EntityAttributeValueEditor<TMainEntity, TBindingEntity> : 
    CoreEditorControl<TBindingEntity>, 
    System.Web.UI.IValidator,
    IEntityAttributeValueDetails<TMainEntity, TBindingEntity>
    where TMainEntity : class, IBusinessObject, new()
    where TBindingEntity : class, IBusinessObject, new()
    {
    #region Controls

		/// <summary>
		/// Backing store for the validated values filter list.
		/// </summary>
		protected AttributeValuesFilterList AttributeValue;

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Overrides the base method.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnInit(EventArgs e)
			{
			// The list's template is set up after base initialization, because the base adds
			// buttons and sets up validation first.
			base.OnInit(e);

			this.AttributeValue.Template.IsRequired = this.AttributeRequired;
			this.AttributeValue.UseHttpService = false;
      // AutoPostBack together with IsForceDataBind makes each selection post back and rebind, so a
      // change of value shows at once.
      this.AttributeValue.AutoPostBack = true;
      this.AttributeValue.Template.IsForceDataBind = true;
      this.AttributeValue.AnyAttributeValueEnabled = this.AnyAttributeValueEnabled;
      // The default validators are cleared so that only the custom validator runs. That validator
      // also accepts an "any value" selection.
      this.AttributeValue.Template.Validators.Clear();
      this.AttributeValue.Template.Validators.Add(new RequireAttributeValueValidator(this.AttributeValue));
			}

    /// <summary>
		/// Overrides the base method in order to save the editor entity.
    /// </summary>
		public override norteNia.Core.Commands.CommandResultInfo SaveEntity()
			{
			//// Read the entity's data again, because of the "updated from inputs"-dependent properties
			this.ReadControlData();

      // Extended values, such as the owning main entity, are set before the value check, so both
      // the save path and the "any" path get them.
      this.SetExtendedValues();

			// A null value means nothing specific is selected. The binding is then set to "any",
			// deleted, or left alone.
			AttributeValue attributeValue = this.Entity.GetProperty(this.BindingInfo.RelatedEntityPropertyName) as AttributeValue;
			if (attributeValue == null)
				{
        return this.ProcessEmptyAttributeValue();
        }

      if (this.AnyAttributeValueEnabled)
        {
        // When a concrete value is saved, the attribute-only link is cleared so the two states
        // never both remain stored.
        this.Entity.SetProperty(this.BindingEntityAttributePropertyName, null);
        }

			return this.SaveEntityAndProcessResult();
			}

		/// <summary>
    /// Saves the editor entity and processes the resutl.
    /// </summary>
    /// <returns>Returns the command result of the save operation.</returns>
    private norteNia.Core.Commands.CommandResultInfo SaveEntityAndProcessResult()
      {
      norteNia.Core.Commands.CommandResultInfo result = new norteNia.Core.Commands.CommandResultInfo(default(norteNia.Core.Commands.CommandResults));
      // When Commit is off, nothing is written and a default result is returned.
      if (this.Commit == false)
        {
				return result;
        }

      result = this.Entity.Save();
      ProcessResult(result);

      return result;
      }

		/// <summary>
    /// Deletes the editor entity's binding.
    /// </summary>
    /// <returns>Returns the command result of the delete operation.</returns>
    private norteNia.Core.Commands.CommandResultInfo ProcessEmptyAttributeValue()
      {
      // "Any value" is stored as the attribute itself with no value, so the binding row is kept.
      if (this.AnyAttributeValueEnabled && this.AttributeValuesList.AnyValueSelected)
        {
        this.Entity.SetProperty(this.BindingEntityAttributePropertyName, this.Attribute);

        return this.SaveEntityAndProcessResult();
        }

			// A new entity with no value has nothing to delete, so no database call is made.
			if (this.Entity.IsNew)
        {
        return new norteNia.Core.Commands.CommandResultInfo(default(norteNia.Core.Commands.CommandResults));
        }

      var result = this.Entity.Delete();
			ProcessResult(result);
			
			return result;
			}

		/// <summary>
		/// Reads the controls data into the editor entity.
		/// </summary>
		private void ReadControlData()
			{
			// Only rich inputs found inside control containers are read, and IsForSave filters
			// them further.
			ArrayList controls = PageManager.GetControls(this, typeof(IRichInput), typeof(IControlContainer));
			foreach (IRichInput control in controls)
				{
				if (IsForSave(control))
					{
					InputsUtility.ReadControlData(this.Entity, control);
					}
				}
			}

		/// <summary>
		/// Processes the result of a Save or Delete operation
		/// </summary>
		/// <param name="result">Command result from the operation</param>
		private static void ProcessResult(norteNia.Core.Commands.CommandResultInfo result)
			{
			if (result.IsSuccess == false)
				{
				// Failures are only logged; the caller still receives the result to report.
				Logger.Log(log4net.Core.Level.Error, result.Description);
				}
			}

		#endregion
    #region Public members

    /// <summary>
    /// Overrides the base method in order to bind the corresponding attribute value's control.
    /// </summary>
    public override void DataBind()
      {
      base.DataBind();

      // On a postback the "any" flag is restored only when a rebind is forced, so the user's
      // current choice is not overwritten.
      if (this.Page.IsPostBack == false || this.IsForceDataBind == true)
        {
        if (this.AnyAttributeValueEnabled && this.Entity != null)
          {
          AttributeValue attributeValue = this.Entity.GetProperty(this.BindingInfo.RelatedEntityPropertyName) as AttributeValue;
          if (attributeValue == null)
            {
            var attribute = this.Entity.GetProperty(this.BindingEntityAttributePropertyName) as Attribute;
            if (attribute != null)
              {
              this.AttributeValuesList.AnyValueSelected = true;
              }
            }
          }
        }
      }

    /// <summary>
    /// Gets or sets a value indicating whether an attribute value is enabled.
    /// </summary>
    public bool AnyAttributeValueEnabled
      {
      get;
      set;
      }

    /// <summary>
    /// Gets or sets the name of the binding entity's attribute property.
    /// </summary>
    public string BindingEntityAttributePropertyName
      {
      get;
      set;
      }

    /// <summary>
    /// Gets or sets the current binding entity.
    /// </summary>
    public override TBindingEntity Entity
      {
      get
        {
        return this.entity;
        }

      set
        {
        this.entity = value;
        // A null entity hides the whole editor.
        this.Visible = (value != null);
        }
      }

    /// <summary>
    /// Gets or sets the current attribute.
    /// </summary>
    public Attribute Attribute
      {
      get
        {
        return this.attribute;
        }

      set
        {
        this.attribute = value;
        if (value != null)
          {
          // The display name and the list's attribute are only set for a non-null attribute.
          // Setting null keeps the old label.
          this.AttributeValue.Template.DisplayName = TextUtility.FormatText(value.Name);
					this.AttributeValue.Attribute = value;
          }
        }
      }

		/// <summary>
		/// Gets the filter list control.
		/// </summary>
		public AttributeValuesFilterList AttributeValuesList
			{
			get
				{
				return this.AttributeValue;
				}
			}

		/// <summary>
		/// Gets or sets the main entity.
		/// </summary>
		public TMainEntity MainEntity
			{
			get;
			set;
			}

		/// <summary>
		/// Gets or sets whether the attribute value is required.
		/// </summary>
		protected bool AttributeRequired
			{
			get;
			set;
			}

		/// <summary>
		/// Gets or sets the entity binding info.
		/// </summary>
		public EntityBindingInfo BindingInfo
			{
			get;
			set;
			}

	  #endregion

	  #region Private members

    /// <summary>
    /// The backing store for the Attribute property.
    /// </summary>
    private Attribute attribute;

    /// <summary>
    /// Backing store for the ErrorMessage property.
    /// </summary>
    private string errorMessage;

    /// <summary>
    /// Backing store for the Entity property.
    /// </summary>
    private TBindingEntity entity;

		#endregion

		#region IValidator Implementation

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		public string ErrorMessage
			{
			get
				{
				if (string.IsNullOrEmpty (this.errorMessage))
					{
					// With no explicit message, the text is built from the attribute name, so
					// Attribute must be set before this is read.
					return string.Format(Config<MessageTemplates>.Current.RequiredValidatorMessageTemplate, this.Attribute.Name.Article (), TextUtility.CutText(this.Attribute.Name));
					}

				return this.errorMessage;
				}

			set
				{
				this.errorMessage = value;
				}
			}
		#endregion
    }
	}
