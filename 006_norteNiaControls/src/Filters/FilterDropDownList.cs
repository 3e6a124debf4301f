/*
 * A drop-down that acts as a search filter: it turns its selected value into a query criterion and
 * keeps that selection across requests in session state. On first load it restores the saved
 * value, SaveFilterExpression writes it back, and ClearFilterExpression resets it. At pre-render
 * the title is looked up from the entity's field strings and a colon is appended.
 */
namespace norteNia.Controls.Filters
{
	using System;
	using System.Web;

	using norteNia.Core.Config.Constants;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries.Expressions;

	public class FilterDropDownList : Inputs.DropDownList, IFilterControl
	{
		private string propertyName;

		private bool renderColons = true;

		/// <summary>
		/// Gets or sets the build filter expression.
		/// </summary>
		/// <value>The build filter expression.</value>
		public Func<int, ICriterion> BuildFilterExpression { get; set; }

		public string PropertyName
		{
			get
			{
				return propertyName;
			}

			set
			{
				propertyName = value;
			}
		}

		/// <summary>
		/// Gets the filter config.
		/// </summary>
		/// <value>The filter config.</value>
		public FiltersConfig FilterConfig
		{
			get { return Config<FiltersConfig>.Current; }
		}

		public string Title { get; set; }

		public virtual ICriterion FilterExpression
		{
			get
			{
				ICriterion result = null;
				int value;
				// An empty or non-integer selection, such as the default item's empty value,
				// yields null, so no criterion is applied.
				if (!string.IsNullOrEmpty(SelectedValue) && int.TryParse(SelectedValue, out value))
				{
					if (BuildFilterExpression != null)
					{
						// When a custom builder is set, it replaces the equality test entirely;
						// for example, SelectedValue "7" passes 7 to it.
						result = BuildFilterExpression(value);
					}
					else
					{
						// Otherwise "7" becomes an equality between PropertyName and 7.
						result = Expression.Equal(PropertyName, value);
					}
				}

				return result;
			}
		}

		public void LoadFilterExpression()
		{
			// The key joins ClientID with a configured suffix, so each filter instance keeps its
			// own value; a missing entry gives null.
			string value = HttpContext.Current.Session[ClientID + FilterConfig.ValueSessionKey] as string;
			// The saved value is restored only if it still exists among the current items.
			if (value != null && Items.FindByValue(value) != null)
			{
				SelectedValue = value;
			}
		}

		public void SaveFilterExpression()
		{
			HttpContext.Current.Session[ClientID + FilterConfig.ValueSessionKey] = SelectedValue;
		}

		public void ClearFilterExpression()
		{
			// Nothing is cleared unless a default item exists to fall back to.
			if (DefaultItemEnabled)
			{
				HttpContext.Current.Session[ClientID + FilterConfig.ValueSessionKey] = string.Empty;
				SelectedValue = string.Empty;
				// Setting PropertyValue to null runs SetSelectedValue, which does nothing for
				// null, so the cleared selection stays.
				PropertyValue = null;
			}
		}

		public string SearchReference { get; set; }

		public IBaseEntityConfig EntityConfig { get; set; }

		public string TitleKey { get; set; }

		public bool RenderColons
		{
			get
			{
				return renderColons;
			}

			set
			{
				renderColons = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Restores only on the first request; on postbacks the posted selection is used.
			if (!Page.IsPostBack)
			{
				LoadFilterExpression();
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			if (EntityConfig != null)
			{
				// TitleKey falls back to PropertyName.
				string titleKey = string.IsNullOrEmpty(TitleKey) ? PropertyName : TitleKey;
				if (!string.IsNullOrEmpty(titleKey) && EntityConfig.FieldStrings.ContainsKey(titleKey))
				{
					Title = EntityConfig.FieldStrings[titleKey];
				}
			}

			if (renderColons)
			{
				// This runs after any lookup; if Title was never set, null plus ": " leaves just
				// ": ".
				Title += ": ";
			}
		}
	}
}
