/*
 * Filter control made of a from and a to DateTextBox that builds a date-range criterion on
 * PropertyName and also serves as a page validator. OnInit names and adds the two boxes and
 * registers the control in Page.Validators, and OnUnload removes it again. On first load, OnLoad
 * restores saved dates from the session. FilterExpression validates first, then combines an
 * inclusive lower bound with an upper bound stretched to the last second of the to day. Save, Load
 * and Clear keep the dates in session under keys built from each box's ClientID and a configured
 * suffix, so those ids must stay stable between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Filters;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Objects.Controls
{
	public class FilterDateRange : BaseControl, IFilterControl
	{
		string title;
		string searchReference;
		string tableName=string.Empty;
		string propertyName=string.Empty;
		string errorMessage =  Config<FiltersConfig>.Current.DateRangeErrorMessage;
		bool isValid = true;
		bool renderColons = true;
		readonly DateTextBox dateFrom = new DateTextBox();
		readonly DateTextBox dateTo = new DateTextBox();

		public FilterDateRange()
		{
			// Both boxes share the configured button and clear-button classes. The text-box class
			// that DateTextBox's constructor gives each box is replaced in OnInit.
			CssClass = Config<FiltersConfig>.Current.DateRangeWidth;
			dateFrom.ButtonCssClass = Config<FiltersConfig>.Current.DateButtonCssClass;
			dateTo.ButtonCssClass = Config<FiltersConfig>.Current.DateButtonCssClass;
			dateFrom.ButtonClearCssClass = Config<FiltersConfig>.Current.ClearButtonCssClass;
			dateTo.ButtonClearCssClass = Config<FiltersConfig>.Current.ClearButtonCssClass;
		}

		public string PropertyName
		{
			get{ return propertyName;}
			set{ propertyName = value;}
		}

		public string Title
		{
			get{ return title;} 
			set{ title = value; }
		}

		public virtual ICriterion FilterExpression
		{
			get
			{
				// Validate runs on every read, so IsValid follows the current texts. A from date
				// after the to date yields null, as does an empty PropertyName.
				Validate();
				ICriterion result = null;
				if (!IsValid)
				{
					return null;
				}
				if(string.IsNullOrEmpty(PropertyName))
				{
					return null;
				}
				ICriterion expression1 =null;
				ICriterion expression2 = null;
				// DateFrom and DateTo return DateTime.MinValue for an empty or unparsable box, so
				// each bound is added only when its box holds a date. With neither bound, the
				// result is null.
				if (DateTo != DateTime.MinValue)
				{
					expression1 = norteNia.DAL.Queries.Expressions.Expression.LessThenOrEqual(PropertyName, DateTo);
				}
				if (DateFrom != DateTime.MinValue)
				{
					expression2 = norteNia.DAL.Queries.Expressions.Expression.GreatThenOrEqual(PropertyName, DateFrom);
				}
				if (expression1 != null && expression2 != null)
				{
					// Example: from day D1 to day D2 gives PropertyName >= D1 00:00:00 AND
					// PropertyName <= D2 23:59:59, with the lower bound first.
					result = norteNia.DAL.Queries.Expressions.Expression.And(expression2, expression1);
				}
				else if(expression1 != null)
				{
					result = expression1;
				}
				else if (expression2 != null)
				{
					result = expression2;
				}
				return result;
			}
		}

		public void LoadFilterExpression()
		{
			// Stored values are cast to DateTime and formatted back into the boxes. Keys depend on
			// ClientID, so a box whose id has changed finds nothing.
			if(HttpContext.Current.Session[dateFrom.ClientID + Config.ValueSessionKey] != null)
			{
				dateFrom.PropertyValue = FormatProvider.FormatDate((DateTime)HttpContext.Current.Session[dateFrom.ClientID + Config.ValueSessionKey]);
			}
			if(HttpContext.Current.Session[dateTo.ClientID + Config.ValueSessionKey] != null)
            {
				dateTo.PropertyValue = FormatProvider.FormatDate((DateTime)HttpContext.Current.Session[dateTo.ClientID + Config.ValueSessionKey]);
			}
	
		}

		public void SaveFilterExpression()
		{
			// Empty boxes are not written, so an older session date stays in place until
			// ClearFilterExpression sets both keys to null.
			if(DateFrom != DateTime.MinValue)
			{
				HttpContext.Current.Session[dateFrom.ClientID + Config.ValueSessionKey] = DateFrom;	
			}
			if(DateTo!= DateTime.MinValue)
			{
				// The stored to date is the end-of-day value produced by DateTo, not the day
				// exactly as typed.
				HttpContext.Current.Session[dateTo.ClientID + Config.ValueSessionKey] = DateTo;	
			}
		}

		public void ClearFilterExpression()
		{
			HttpContext.Current.Session[dateFrom.ClientID + Config.ValueSessionKey] = null;
			HttpContext.Current.Session[dateTo.ClientID + Config.ValueSessionKey] = null;
			dateFrom.Text = string.Empty;
			dateTo.Text = string.Empty;
		}

		public string SearchReference
		{
			get{ return searchReference; }
			set{ searchReference = value; }
		}

		public IBaseEntityConfig EntityConfig { get; set; }
		public string TitleKey { get; set; }

		public bool RenderColons
		{
			get { return renderColons;}
			set { renderColons = value;}
		}

		public FiltersConfig Config
		{
			get { return Config<FiltersConfig>.Current; }
		}

		#region BaseWebControl Members
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// PropertyName has to be set before Init for the boxes' templates to receive it.
			dateFrom.Template.PropertyName = PropertyName;
			dateTo.Template.PropertyName = PropertyName;
			dateFrom.EnableViewState = true;
			dateTo.EnableViewState = true;
			// The boxes are named from this control's ClientID before they are added, and their
			// resulting ClientIDs form the session keys.
			dateTo.ID = (ClientID + "_" + "dateTo");
			dateFrom.ID = (ClientID + "_" + "dateFrom");
			Controls.Add(dateFrom);
			Controls.Add(dateTo);
			dateTo.CssClass = dateFrom.CssClass = Config<FiltersConfig>.Current.DateRangeTextBox;
			if (Page != null )
			{
				// Registration in Page.Validators lets page validation call Validate on this
				// control. OnUnload undoes the registration.
				Page.Validators.Add(this);
			}
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Required validation is switched off on both boxes at every load, because
			// FilterExpression accepts either side empty.
			dateFrom.Template.IsRequired = false;
			dateTo.Template.IsRequired = false;
			// Session values are applied only on the first request and are not reapplied on
			// postbacks.
			if(!IsPostBack)
			{
				LoadFilterExpression();
			}
		}
		

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (EntityConfig != null)
			{
				// TitleKey takes precedence over PropertyName for the lookup. Without EntityConfig
				// or a matching key, Title keeps whatever value it was given.
				string key = string.IsNullOrEmpty( TitleKey ) ? PropertyName : TitleKey;
				
				if( !string.IsNullOrEmpty( key ) && EntityConfig.FieldStrings.ContainsKey( key ) )
				{
					Title = EntityConfig.FieldStrings[ key ];
				}
			}
			if(renderColons)
			{
				// The suffix is appended to whatever title holds at this point, so Title "Created"
				// becomes "Created: ".
				title += ": ";
			}
		}
		protected override void OnUnload(EventArgs e)
		{
			if (Page != null )
			{
				Page.Validators.Remove(this);
			}
			base.OnUnload(e);
		}
		#endregion

		public DateTime DateFrom
		{
			get {
				// An empty box and a text that ParseDateTime cannot read both give
				// DateTime.MinValue.
				if (String.IsNullOrEmpty(dateFrom.PropertyValue.ToString()))
				{
					return DateTime.MinValue;
				}
				DateTime? result = FormatProvider.ParseDateTime( dateFrom.PropertyValue.ToString() );
				DateTime dateFrom1 = DateTime.MinValue;
				if (result.HasValue)
				{
					dateFrom1 = result.Value;
				}
				return dateFrom1;
			}
		}

		public DateTime DateTo
		{
			get
			{
				if (String.IsNullOrEmpty(dateTo.PropertyValue.ToString()))
				{
					return DateTime.MinValue;
				}
				DateTime? result = FormatProvider.ParseDateTime(dateTo.PropertyValue.ToString());
				DateTime dateTo1 = DateTime.MinValue;
				if ( result.HasValue )
				{
					dateTo1 = result.Value;
					// Adding a day and removing a second moves the date to the last second of that
					// day, so records later in the day still match. For example, day D at 00:00:00
					// becomes D at 23:59:59.
					dateTo1 = dateTo1.AddDays(1).AddSeconds(-1);
				}
				return dateTo1;
			}
		}
			
		public string TimeFormat
		{
			// The getter reads the from box only, and the setter keeps both boxes on one format.
			get { return dateFrom.TimeFormat; }
			set
			{
				dateFrom.TimeFormat = value;
				dateTo.TimeFormat = value;
			}
		}
		
		protected override void Render(HtmlTextWriter writer)
		{
			// Writes a two-row table: label, box and clear button for the from date, then the same
			// for the to date. The child boxes are rendered directly here.
			writer.AddAttribute(HtmlTextWriterAttribute.Class,CssClass);
			writer.RenderBeginTag("table");
			writer.RenderBeginTag("tr");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "left");
			writer.RenderBeginTag("td");
			writer.Write(Config<ControlConstants>.Current.FilterDateRangeFromText);
			writer.RenderEndTag();

			writer.RenderBeginTag("td");
			dateFrom.RenderControl(writer);
			writer.RenderEndTag();

			writer.RenderBeginTag("td");
			dateFrom.RenderClearButton(writer);
			writer.RenderEndTag();
			
			writer.RenderEndTag();
			writer.RenderBeginTag("tr");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "left");
			writer.RenderBeginTag("td");
			writer.Write(Config<ControlConstants>.Current.FilterDateRangeToText);
			writer.RenderEndTag();

			writer.RenderBeginTag("td");
			dateTo.RenderControl(writer);
			writer.RenderEndTag();

			writer.RenderBeginTag("td");
			dateTo.RenderClearButton(writer);
			writer.RenderEndTag();

			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}
		#region IValidator Members

	 	public override void Validate()
		{
			// The pair is compared only when both texts parse. A from date later than the to date
			// fails, and equal dates pass. The comparison uses the parsed texts before the to date
			// is stretched to the end of the day.
			IsValid = true;
			// Компаретор
			if (!String.IsNullOrEmpty(dateFrom.Text) && !String.IsNullOrEmpty(dateTo.Text))
			{
				DateTime? from = FormatProvider.ParseDateTime(dateFrom.Text);
				DateTime? to = FormatProvider.ParseDateTime(dateTo.Text);

				if( from > to && from != null && to != null)
				{
					IsValid = false;
				}
			}
		}

		public override bool IsValid
		{
			get { return isValid;}
			set { isValid = value;}
		}

		public string ErrorMessage
		{
			get { return errorMessage;}
			set { errorMessage = value;}
		}
		#endregion
	}
}
