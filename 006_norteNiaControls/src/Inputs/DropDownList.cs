/*
 * A drop-down input that fills itself either from a data factory's business objects or from one of
 * several built-in static lists, and maps the selected string to a bound PropertyValue. DataBind
 * builds the items only on the first request, when the list is empty, or when forced; afterwards
 * SetSelectedValue selects the item that matches PropertyValue. On postback, LoadPostData turns
 * the posted selection back into PropertyValue, fetching the object by ID through the factory. The
 * control adds itself to the page's validators at init and removes itself at unload. At pre-render
 * it shrinks to the selected item and disables itself when its permission is below the minimum.
 */
namespace norteNia.Controls.Inputs
{
	using System;
	using System.Collections.Specialized;
	using System.Web.UI.WebControls;

	using norteNia.Controls.Constants;
	using norteNia.Controls.Inputs.Common;
	using norteNia.Controls.Validation;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.Constants;
	using norteNia.Core.Security;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries.Expressions;
	using norteNia.DAL.Queries.Orders;

	public class DropDownList : System.Web.UI.WebControls.DropDownList, IValidatorInput, IGroupValidator, IPermissionControl, IAttributeCollection
	{
		/// <summary>
		/// Holds the bound entity, property name and the save and forced-bind flags used throughout
		/// the control.
		/// </summary>
		private readonly IControlTemplate template = new ControlTemplate();

		private string textField = Config<InputsConfig>.Current.DropDownListDefaultTextField;

		private string orderField = string.Empty;

		private string defaultItemText = Config<ControlConstants>.Current.DropDownListDefaultItemText;

		private string defaultItemValue = string.Empty;

		/// <summary>
		/// A leading placeholder item is added by default.
		/// </summary>
		private bool defaultItemEnabled = true;

		private StaticListCollection staticCollection;

		/// <summary>
		/// Filled lazily by the Factory getter when it is not set directly.
		/// </summary>
		private IFactory factory;

		private ICriterion condition;

		/// <summary>
		/// Cached ascending order; reset to null when OrderField changes.
		/// </summary>
		private IOrderExpression order;

		private object propertyValue;

		/// <summary>
		/// Both permission levels start at Full, so the pre-render restriction does not apply until
		/// one of them is changed.
		/// </summary>
		private PermissionTypes controlPermision = PermissionTypes.Full;

		private PermissionTypes minimalPermisionLevel = PermissionTypes.Full;

		private bool isValid = true;

		private string errorMessage = string.Empty;

		/// <summary>
		/// Gets the norteNia CMS config
		/// </summary>
		public InputsConfig Config
		{
			get { return Config<InputsConfig>.Current; }
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}

			set
			{
				base.Enabled = value;
				// Disabling the control also marks the template as not for saving; enabling it
				// marks it for saving again.
				Template.IsForSave = value;
			}
		}

		/// <summary>
		/// usualy would be : ToString or SuperTitle
		/// </summary>
		public virtual string TextField
		{
			get { return textField; }
			set { textField = value; }
		}

		/// <summary>
		/// order field... by default same as text field
		/// </summary>
		public virtual string OrderField
		{
			get
			{
				// An empty order field falls back to TextField.
				if (string.IsNullOrEmpty(orderField))
				{
					return TextField;
				}

				return orderField;
			}
			set
			{
				if (orderField != value)
				{
					// Changing the field drops the cached Order, including one set explicitly, so
					// the next read builds an ascending order on the new field.
					Order = null;
				}
				orderField = value;
			}
		}

		/// <summary>
		/// butt specific collection comming from database
		/// </summary>
		public virtual IFactory Factory
		{
			get
			{
				// Derives the factory from the template entity's property when that property holds
				// a business object. The result is cached; while it stays null, the lookup is
				// retried on each read.
				if (factory == null)
				{
					if (Template.Entity != null && !string.IsNullOrEmpty(Template.PropertyName))
					{
						IBusinessObject obj = Template.Entity.GetProperty(Template.PropertyName) as IBusinessObject;
						if (obj != null)
						{
							factory = obj.Factory;
						}
					}
				}

				return factory;
			}

			set
			{
				factory = value;
			}
		}

		public virtual StaticListCollection StaticCollection
		{
			get { return staticCollection; }
			set { staticCollection = value; }
		}

		public virtual bool DefaultItemEnabled
		{
			get
			{
				return defaultItemEnabled;
			}
			set
			{
				defaultItemEnabled = value;
			}
		}

		public virtual string DefaultItemText
		{
			get { return defaultItemText; }
			set { defaultItemText = value; }
		}

		public virtual string DefaultItemValue
		{
			get
			{
				return defaultItemValue;
			}

			set
			{
				// DefaultItemEnabled must already be true before this is set, or the setter
				// throws.
				if (!DefaultItemEnabled)
				{
					throw new ArgumentException("DefaultItemValue property can be set only if DefaultItemEnabled = true.");
				}
				defaultItemValue = value;
			}
		}

		public virtual IOrderExpression Order
		{
			get
			{
				if (order == null)
				{
					// Built on first read and reused until Order or OrderField is changed.
					order = norteNia.DAL.Queries.Orders.Order.Asc(OrderField);
				}

				return order;
			}
			set
			{
				order = value;
			}
		}

		public virtual ICriterion Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is empty; otherwise, <c>false</c>.
		/// </value>
		public bool IsEmpty
		{
			get
			{
				// With the default item enabled, a count of 1 means only the placeholder is
				// present, so the list counts as empty.
				return (DefaultItemEnabled && Items.Count == 1) || Items.Count == 0;
			}
		}

		/// <summary>
		/// Databind this instance.
		/// </summary>
		public override void DataBind()
		{
			// On postbacks the items restored from the previous request are kept, unless the list
			// is empty or a rebind was forced.
			if (!Page.IsPostBack || IsEmpty || Template.IsForceDataBind)
			{
				// Disabled controls are never rebound.
				if(Enabled)
				{
					if (Factory != null)
					{
						Items.Clear();
						if (DefaultItemEnabled)
						{
							Items.Add(new ListItem(DefaultItemText, DefaultItemValue));
						}

						var col = Factory.GetItems(Condition, Order);
						foreach (IBusinessObject obj in col)
						{
							// The item value is the primary key's string form, which
							// SetSelectedValue matches against and SetPropertyValue passes to
							// GetByID.
							Items.Add(new ListItem(GetTextField(obj), obj.PrimaryKeyValue.ToString()));
						}
					}

					// This can run after the factory branch. The default item is inserted at index
					// 0 after base.DataBind, so it sits in front of the static entries.
					if (staticCollection != StaticListCollection.None)
					{
						DataTextField = Config.DropDownListStaticCollectionTextField;
						DataValueField = Config.DropDownListStaticCollectionValueField;

						DataSource = LoadDataSource();
						base.DataBind();
						if (DefaultItemEnabled)
						{
							Items.Insert(0, new ListItem(DefaultItemText, DefaultItemValue));
						}
					}

					// Reapplies PropertyValue against the freshly built items.
					SetSelectedValue();
				}
			}
		}

		public virtual object PropertyValue
		{
			get
			{
				return propertyValue;
			}

			set
			{
				propertyValue = value;
				// Tries to select immediately; if the items are not loaded yet nothing matches,
				// which is why DataBind calls SetSelectedValue again.
				SetSelectedValue();
			}
		}

		public virtual IControlTemplate Template
		{
			get { return template; }
		}

		public void Clear()
		{
			// PropertyValue is cleared first; the selection then falls to the default value, or to
			// null when there is no default item.
			PropertyValue = null;
			if (DefaultItemEnabled)
			{
				SelectedValue = DefaultItemValue;
			}
			else
			{
				SelectedValue = null;
			}
		}

		public PermissionTypes ControlPermission
		{
			get
			{
				return controlPermision;
			}

			set
			{
				controlPermision = value;
			}
		}

		public PermissionTypes MinimalPermissionLevel
		{
			get
			{
				return minimalPermisionLevel;
			}

			set
			{
				minimalPermisionLevel = value;
			}
		}

		public void Validate()
		{
			// Validation is delegated to the template, using the current PropertyValue.
			Template.Validate(this, PropertyValue);
		}

		public bool IsValid
		{
			get
			{
				return isValid;
			}

			set
			{
				isValid = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}

			set
			{
				errorMessage = value;
			}
		}

		public bool IsSubmitOnEnterKey
		{
			get
			{
				return true;
			}
		}

		System.Web.UI.AttributeCollection IAttributeCollection.Attributes
		{
			get
			{
				return Attributes;
			}
		}

		protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			bool result = base.LoadPostData(postDataKey, postCollection);
			// Runs after the base control records the posted selection, so PropertyValue follows
			// what the user picked.
			SetPropertyValue();
			return result;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			if (Page != null)
			{
				// Registered as a page validator so that page validation includes it; it is
				// removed again at 585.
				Page.Validators.Add(this);
			}
		}

		protected override void OnUnload(EventArgs e)
		{
			if (Page != null)
			{
				Page.Validators.Remove(this);
			}

			base.OnUnload(e);
		}

		protected override void OnPreRender(EventArgs e)
		{
			//// Before PreRender all event handlers on page must be already setted.
			base.OnPreRender(e);

			// For example, if ControlPermission is below MinimalPermissionLevel, only the selected
			// item survives and the control is disabled, which also clears Template.IsForSave.
			if (ControlPermission < MinimalPermissionLevel)
			{
				ListItem itm = SelectedItem;
				Items.Clear();
				if (itm != null)
				{
					Items.Add(itm);
				}
				Enabled = false;
			}
		}

		public virtual void ForceDataBind()
		{
			// The flag is not reset in this class, so later DataBind calls also rebind on
			// postbacks.
			Template.IsForceDataBind = true;
			DataBind();
		}

		protected virtual void SetSelectedValue()
		{
			// A business object is matched by its primary key, and any other value by ToString.
			// When nothing matches, the current selection is left unchanged.
			if (PropertyValue is IBusinessObject)
			{
				IBusinessObject obj = PropertyValue as IBusinessObject;
				if (Items.FindByValue(obj.PrimaryKeyValue.ToString()) != null)
				{
					SelectedValue = obj.PrimaryKeyValue.ToString();
				}
			}
			else
				if (PropertyValue != null)
				{
					if (Items.FindByValue(PropertyValue.ToString()) != null)
					{
						SelectedValue = PropertyValue.ToString();
					}
				}
		}

		protected virtual void SetPropertyValue()
		{
			// Reads the factory field directly, so only a factory already set or derived earlier
			// is used. Choosing the default value falls to the else branch, which stores the raw
			// string only for static lists and otherwise leaves PropertyValue as it was.
			if (factory != null && !DefaultItemValue.Equals(SelectedValue))
			{
				PropertyValue = factory.GetByID(SelectedValue);
			}
			else
			{
				if (!StaticCollection.Equals(StaticListCollection.None))
				{
					PropertyValue = SelectedValue;
				}
			}
		}

		protected virtual string GetTextField(IBusinessObject item)
		{
			// A null value for TextField is shown as empty text.
			return Convert.ToString(item.GetProperty(TextField));
		}

		private ListItemCollection LoadDataSource()
		{
			// Maps each list kind to its prebuilt collection; any kind not listed, such as None,
			// returns null.
			if (staticCollection == StaticListCollection.Title)
			{
				return norteNia.Controls.Inputs.StaticCollection.TitleList;
			}
			else if (staticCollection == StaticListCollection.Sex)
			{
				return norteNia.Controls.Inputs.StaticCollection.SexList;
			}
			else if (staticCollection == StaticListCollection.Day)
			{
				return norteNia.Controls.Inputs.StaticCollection.DayList;
			}
			else if (staticCollection == StaticListCollection.Month)
			{
				return norteNia.Controls.Inputs.StaticCollection.MonthList;
			}
			else if (staticCollection == StaticListCollection.Year)
			{
				return norteNia.Controls.Inputs.StaticCollection.YearList;
			}
			else if (staticCollection == StaticListCollection.Minute)
			{
				return norteNia.Controls.Inputs.StaticCollection.MinuteList;
			}
			else if (staticCollection == StaticListCollection.Hour)
			{
				return norteNia.Controls.Inputs.StaticCollection.HourList;
			}
			else if (staticCollection == StaticListCollection.TextDay)
			{
				return norteNia.Controls.Inputs.StaticCollection.TextDayList;
			}
			else if (staticCollection == StaticListCollection.Radius)
			{
				return norteNia.Controls.Inputs.StaticCollection.Radius;
			}
			else if (staticCollection == StaticListCollection.QuarterMinutes)
			{
				return norteNia.Controls.Inputs.StaticCollection.QuarterMinutes;
			}
			else if (staticCollection == StaticListCollection.EvenNumbers)
			{
				return norteNia.Controls.Inputs.StaticCollection.EvenNumbers;
			}
			else if (staticCollection == StaticListCollection.QuarterMinutesHour)
			{
				return norteNia.Controls.Inputs.StaticCollection.QuarterMinutesHour;
			}
			else if (staticCollection == StaticListCollection.Permission)
			{
				return norteNia.Controls.Inputs.StaticCollection.Permission;
			}
			else if (staticCollection == StaticListCollection.LoginUrl)
			{
				return norteNia.Controls.Inputs.StaticCollection.LoginUrl;
			}
			else
			{
				return null;
			}
		}
	}
}
