/*
 * ASP.NET user control for an advanced search form. It turns four keyword text boxes and a
 * search-type drop-down into a SearchRequest, and can fill the same fields back from one. The
 * drop-down options are added during OnInit on the first request. A custom validator requires at
 * least one of the all-words, exact-phrase or any-word fields.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Core.DBO.Config.Customers;
using Core.DBO.Entity.Customers;
using Core.Web.Controls;
using Core.Web.Controls.Customers;
using Core.Web.Objects.Controls;

using norteNia.Core.Config.Constants;
using norteNia.Controls;
using Core.Web.Constants.UI;
using Core.Web.Constants;
using norteNia.Core.Utilities;
using Core.BLL.Searching;
using Core.DBO.Static;

namespace Core.Web.Controls.Layout
{
	public partial class AdvancedSearchControl : BaseControl
	{
		/// <summary>
		/// Each read runs the keyword validator again and copies its result into the base property,
		/// so the value follows the current field text rather than a stored flag.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				KeywordsValidator.Validate();
				base.IsValid = KeywordsValidator.IsValid;
					
				return base.IsValid;
			}
			set
			{
				base.IsValid = value;
			}
		}
		public SearchRequest CurrentSearchRequest
		{
			// Builds a new SearchRequest from the current field values on every read.
			get
			{
				SearchRequest searchRequest = new SearchRequest();
				searchRequest.AllWordsString = AllWordsTextBoxAutoComplete.Text;
				searchRequest.ExactPhraseString = ExectPhraseTextBox.Text;
				searchRequest.LeastOneWordString = LeastOneWordTextBoxAutoComplete.Text;
				searchRequest.WithoutWordString = WithoutWordTextBox.Text;
                searchRequest.EntitySearchType = GetEntitySearchType();

				return searchRequest;
			}
			set
			{
				if(value != null)
				{
					AllWordsTextBoxAutoComplete.Text = value.AllWordsString;
					ExectPhraseTextBox.Text = value.ExactPhraseString;
					LeastOneWordTextBoxAutoComplete.Text = value.LeastOneWordString;
					WithoutWordTextBox.Text = value.WithoutWordString;
					// The selected value is the enum's integer as text, matching the item values
					// added in BindSearchType.
					SearchTypeSelector.SelectedValue = ((int) value.EntitySearchType).ToString();
				}
				else
				{
					// A null request clears every field and selects the All search type.
					AllWordsTextBoxAutoComplete.Text = string.Empty;
					ExectPhraseTextBox.Text = string.Empty;
					LeastOneWordTextBoxAutoComplete.Text = string.Empty;
					WithoutWordTextBox.Text = string.Empty;
					SearchTypeSelector.SelectedValue = ((int) EntityType.All).ToString();
				}
			}
		}
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			BindSearchType();
		}
		private void BindSearchType()
		{
			// Items are added only on the first request, so postbacks do not add a second copy of
			// the options.
			if(!IsPostBack)
			{   
				SearchTypeSelector.Items.Add(new ListItem(UI.Current.SearchTargetAll, ((int) EntityType.All).ToString()));
				SearchTypeSelector.Items.Add(new ListItem(UI.Current.SearchTargetProducts, ((int) EntityType.Product).ToString()));
				SearchTypeSelector.Items.Add(new ListItem(UI.Current.SearchTargetCategories, ((int) EntityType.Category).ToString()));
				SearchTypeSelector.Items.Add(new ListItem(UI.Current.SearchTargetContentPages, ((int) EntityType.ContentPage).ToString()));
			}
		}
		public EntityType GetEntitySearchType()
		{
			int entityType;
			// Falls back to All when no value is selected or it is not numeric, so "abc" gives
			// All; a number that parses is cast without a range check.
			if (SearchTypeSelector.SelectedValue != null && Int32.TryParse(SearchTypeSelector.SelectedValue, out entityType))
			{
                return (EntityType)entityType;
			}
            return EntityType.All;
		}
		protected void KeywordsValidatorValidate(object source, ServerValidateEventArgs args)
		{
			// The without-words field does not count, so text entered only there still fails;
			// otherwise args.IsValid keeps its default of true.
			if (AllWordsTextBoxAutoComplete.Text == string.Empty && LeastOneWordTextBoxAutoComplete.Text == string.Empty && ExectPhraseTextBox.Text == string.Empty)
			{
				args.IsValid = false;
				KeywordsValidator.ErrorMessage = Config<Messages>.Current.AdvancedSearchRequiredMessage;
			}
		}
	}
}
