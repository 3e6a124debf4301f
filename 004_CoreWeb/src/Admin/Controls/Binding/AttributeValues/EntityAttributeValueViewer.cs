using System;
using Core.DBO.Entity.Attributes;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes;
using norteNia.Core.Commands;
using Core.DBO.Static;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
  {
  /// <summary>
  /// This is the custom viewer control for viewing the attribute multi values.
  /// </summary>
  /// <typeparam name="TMainEntity">The main entity</typeparam>
  /// <typeparam name="TBindingEntity">The binding entity</typeparam>
  public class EntityAttributeValueViewer<TMainEntity, TBindingEntity> : 
    CoreViewerControl<TBindingEntity>, 
    IEntityAttributeValueDetails<TMainEntity, TBindingEntity>
    where TMainEntity : class, IBusinessObject, new()
    where TBindingEntity : class, IBusinessObject, new()
    {
    #region Controls

    /// <summary>
    /// Backing store for the AttributeValue property.
    /// </summary>
    protected Label AttributeValueLabel;

    #endregion

    #region Constructors & Destructors

    #endregion

    #region Public members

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
					// The name is only set on the label template; the shown value comes from
					// binding.
					this.AttributeValueLabel.Template.DisplayName = TextUtility.FormatText(value.Name);
					}
				}
      }

    /// <summary>
		/// Overrides the base method in order to bind the corresponding attribute value's control.
    /// </summary>
    public override void DataBind()
      {
      base.DataBind();

      // On postback the label is updated only when a rebind is forced.
      if (this.Page.IsPostBack == false || this.IsForceDataBind == true)
        {
        if (this.AnyAttributeValueEnabled && this.Entity != null)
          {
          AttributeValue attributeValue = this.Entity.GetProperty(this.BindingInfo.RelatedEntityPropertyName) as AttributeValue;
          if (attributeValue == null)
            {
            // A missing value together with a stored attribute marks an "any value" binding, so
            // the configured text replaces the empty label.
            var attribute = this.Entity.GetProperty(this.BindingEntityAttributePropertyName) as Attribute;
            if (attribute != null)
              {
              this.AttributeValueLabel.Text = Config<Constants.UI.UI>.Current.AnyAttributeValueText;              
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
    /// Gets or sets the main entity.
    /// </summary>
    public TMainEntity MainEntity
      {
      get;
      set;
      }

    /// <summary>
    /// Saving is not supported by the viewer control.
    /// </summary>
    public CommandResultInfo SaveEntity()
      {
      // A viewer implements the shared details interface but cannot save, so this call always
      // throws.
      throw new NotSupportedException("This method is not supported in the attribute value viewer class.");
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

    #endregion
    }
  }
