namespace Core.Web.Controls.Layout
{
	public partial class AdvancedSearchControl
	{
		protected global::Core.Web.Controls.Common.PopupValidationSummary PopupSummary;
		protected global::Core.Web.Controls.Common.SearchAutoCompleteTextBox AllWordsTextBoxAutoComplete;
		protected global::Core.Web.Objects.Controls.TextBox ExectPhraseTextBox;
		protected global::Core.Web.Controls.Common.SearchAutoCompleteTextBox LeastOneWordTextBoxAutoComplete;
		protected global::Core.Web.Objects.Controls.TextBox WithoutWordTextBox;
		protected global::Core.Web.Objects.Controls.DropDownList SearchTypeSelector;
		protected global::System.Web.UI.WebControls.CustomValidator KeywordsValidator;
	}
}
