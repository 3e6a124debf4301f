/*
 * Supplies class names and inline style strings as public fields. Their initial values are
 * defaults, read through the XmlConfigProvider bound to Config/Web/CssConstants.xml. The pattern
 * fields are format strings with a {0} slot that callers fill. GetRegionCSSClass is the only logic
 * here: it joins several of the input class fields into a space-separated class list, chosen by
 * the setting control's validity and its control type.
 */
using System.Text;
using System.Web.UI;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Settings;

namespace Core.Web.Constants
{
    /// <summary>
    /// CSS class names and inline styles that the site's controls write into the page; they must
    /// match the style sheets under Files/ and Admin/Files/.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/CssConstants.xml")]
    public class CssConstants : norteNia.Core.Config.Constants.Config<CssConstants>
    {
        #region Inputs

        /// <summary>
        /// InputRegionClass is the base class of every row that GetRegionCSSClass builds. The
        /// invalid, check box and FCKeditor region classes are only ever appended to it by that
        /// method; InputRegionSelectedClass is not used there.
        /// </summary>
        public string InputRegionClass = "input-region";
        public string InputRegionInvalidClass = "input-region-invalid";
        public string InputRegionSelectedClass = "input-region-selected";
        public string AdminCheckBoxRegionClass = "checkbox-region";
        public string AdminFCKEditorRegionClass = "fckeditor-region";
        public string DisabledInputClass = "disabled";
        public string HideRowClass = "hide-row";
        public string AdminTextBoxClass = "admin-textbox";
        public string AdminCheckBoxClass = "admin-checkbox";
        public string AdminDropDownListClass = "admin-dropdown";
        public string AdminAutoCompleteTextBoxClass = "admin-autocomplete";
        public string AdminAutoCompleteFilterTextBoxClass = "admin-autocomplete-filter";
        public string AdminFilterTextBoxClass = "admin-filter-textbox";
        public string AdminFilterDropDownListClass = "admin-filter-dropdown";
        public string AdminLabelClass = "admin-label";
        public string AdminWysiwygLabelClass = "admin-wysiwyg-label";
        public string AdminButtonClass = "admin-button";
        public string DateTextBoxCssClass = "date-textbox";
        public string GridFieldViewErrorCssClass = "grid-field-error";
        public string CopyrightRemarkCssClass = "remark";

        #endregion

        #region Postcode look-up

        public string PostCodeLookupClass = "postcode-lookup";
        public string PostCodeLookupCloseLinkClass = "postcode-lookup-close";
        public string AdminPostcodeButtonClass = "admin-postcode-button";

        #endregion

        #region Messages and toolbars

        public string ErrorMessageClass = "error-message";
        public string SuccessMessageClass = "success-message";
        /// <summary>
        /// The disabled toolbar pattern below is the normal pattern followed by this same cursor
        /// rule.
        /// </summary>
        public string DisabledActionCursorStyle = "cursor: default;";
        /// <summary>
        /// {0} is the url of the button's image.
        /// </summary>
        public string VerticalToolBarStylePattern = "background-image: url('{0}');";
        /// <summary>
        /// For example, "img/save.gif" gives "background-image: url('img/save.gif'); cursor:
        /// default;".
        /// </summary>
        public string DisabledVerticalToolBarStylePattern = "background-image: url('{0}'); cursor: default;";
        public string SitePathClearClass = "clear";
        public string SitemapFileListClass = "sitemap-files";

        #endregion

        #region Store front

        public string CurrentClass = "current";
        public string FirstClass = "first";
        public string LastClass = "last";
        public string GoodProductClass = "rating-good";
        public string NormalProductClass = "rating-normal";
        public string BadProductClass = "rating-bad";

        public string FeaturedProductsBlockClass = "featured-products";
        public string FeaturedProductBlockClass = "featured-product";
        public string SpecialOfferProductsBlockClass = "special-offer-products";
        public string SpecialOfferProductBlockClass = "special-offer-product";
        public string SpecialOfferProductBlockInnerClass = "special-offer-product-inner";
        public string SpecialOfferLabelClass = "special-offer-label";
        public string ProductsBlockRowClass = "products-row";
        public string ProductsBlockLeftColumnClass = "products-left";
        public string ProductsBlockRightColumnClass = "products-right";
        public string ProductBlockPreviewClass = "product-preview";
        public string ProductBlockImageClass = "product-image";
        public string ProductBlockDescriptionClass = "product-description";
        public string ProductBlockDetailsClass = "product-details";
        public string ProductOptionsBlockClass = "product-options";
        public string ProductBlockPriceClass = "product-price";

        public string MenuHomeCssClass = "menu-home";
        public string MenuContactUsCssClass = "menu-contact-us";
        public string MenuCheckoutCssClass = "menu-checkout";
        public string MenuProfileCssClass = "menu-profile";
        public string MenuSitemapCssClass = "menu-sitemap";
        public string MenuAboutUsCssClass = "menu-about-us";
        public string MenuBasketCssClass = "menu-basket";
        public string MenuDeliveryAndReturnsCssClass = "menu-delivery";
        public string MenuPrivacyPolicyCssClass = "menu-privacy";
        public string MenuTermsAndConditionsCssClass = "menu-terms";
        public string MenuSiteSecurityCssClass = "menu-security";
        public string MenuPartnerLinksCssClass = "menu-partners";

        #endregion

        /// <summary>
        /// Class of the row that holds a setting's input, built as CoreEditorControl builds it for
        /// an editor's inputs: the region class, then the invalid, check box or text area class.
        /// </summary>
        public string GetRegionCSSClass(ISettingControl control)
        {
            // Every result starts with InputRegionClass, so a valid control of any other type gets
            // just "input-region".
            StringBuilder cssClass = new StringBuilder(InputRegionClass);
            // A control that is not an IValidator never gets the invalid class; a control that is
            // one gets it only while IsValid is false.
            IValidator validator = control as IValidator;
            if (validator != null && !validator.IsValid)
            {
                cssClass.AppendFormat(" {0}", InputRegionInvalidClass);
            }
            // The three checks are separate ifs, not else-ifs, so the classes stack, each added
            // after a leading space. For example, an invalid check box gives "input-region
            // input-region-invalid checkbox-region".
            if (control is CheckBox)
            {
                cssClass.AppendFormat(" {0}", AdminCheckBoxRegionClass);
            }
            // A TextArea is given the FCKeditor region class.
            if (control is TextArea)
            {
                cssClass.AppendFormat(" {0}", AdminFCKEditorRegionClass);
            }
            return cssClass.ToString();
        }
    }
}
