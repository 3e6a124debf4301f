/*
 * Holds JavaScript snippets, script names and keys, script file paths and jQuery selector
 * templates for building client script, bound to Config/Web/JSConstants.xml. Most templates are
 * composite format strings in which doubled braces {{ and }} come out as single braces, which the
 * generated functions and object literals need. A slot written as '{n}' lands inside a
 * single-quoted script string. A bare {n} is pasted in as raw script, such as a number, array or
 * statement.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/JSConstants.xml")]
    public class JSConstants : norteNia.Core.Config.Constants.Config<JSConstants>
    {
        /// <summary>
        /// The JavaScript literal null as text, for a script argument that has no value.
        /// </summary>
        public string Null = "null";
        public string CommonClientScriptFileName = "Files/js/jCore/jCore.Common.js";

        #region Default form id

        public string EditFormID = "EditForm";

        #endregion

        #region FCKEditor

        public string FckWrapperID = "FCKWrapper";

        #endregion

        #region Lookup

        public string SetAddressLookupPositionScriptName = "SetAddressLookupPositionScript";

        #endregion

        #region Listing icons

        public string GoOnPageTopScriptKey = "goOnPageTop";
        public string GoOnPageTopScript = "$.scrollTo(0,800);";

        /// <summary>
        /// {0} is quoted as a string, while {1} and {2} are bare and must be valid script such as
        /// numbers: "row5", 1, 2 give norteNia.Core.move('row5', 1, 2);.
        /// </summary>
        public string MoveScriptTemplate = "norteNia.Core.move('{0}', {1}, {2});";

        public string HideElementTemplate = "norteNia.Core.hideElement('{0}');";
        public string ShowElementTemplate = "norteNia.Core.showElement('{0}');";
        public string ClearScript = "ClearScript";

        public string AddClearHandlerOnFocusTemplate = "Core.Web.addClearOnFocus('{0}');";

        public string FillScript = "FillScript";

        public string AddFillHandlerOnLoadTemplate = "Core.Web.setFieldValue('{0}', '{1}');";

        /// <summary>
        /// With "Editor1" this gives Editor1ClientInstance; the editor and image initializers below
        /// begin with the same {0}ClientInstance, so passing the same {0} to both names the same
        /// script variable.
        /// </summary>
        public string ClientScriptInstanceTemplate = "{0}ClientInstance";

        public string ExportScriptName = "ExportScriptName";

        #endregion

        #region Redirects

        /// <summary>
        /// Format with "/Basket.aspx" gives document.location='/Basket.aspx'; which sends the
        /// browser to that address when run.
        /// </summary>
        public string DocumentLocationPattern = "document.location='{0}';";

        #endregion

        #region Error handler

        /// <summary>
        /// {0} is pasted straight before return true; inside the handler body, so it must end with
        /// its own semicolon: "log(message);" gives window.onerror = function(message, url,
        /// lineNumber)  {log(message);return true;};. Returning true from window.onerror marks the
        /// error as handled for the browser.
        /// </summary>
        public string ErrorHandlerPattern = "window.onerror = function(message, url, lineNumber)  {{{0}return true;}};";
        public string ErrorHandlerScript = "ErrorHandlerScript";

        #endregion

        #region SetFocus

        /// <summary>
        /// Both wrap setFocus in a javascript: URL; the ById form adds #, so "name" gives
        /// setFocus('#name'), while SetFocusPattern passes the argument as given.
        /// </summary>
        public string SetFocusPattern = "javascript:setFocus('{0}');";
        public string SetFocusByIdPattern = "javascript:setFocus('#{0}');";

        #endregion

        #region AutoCompletion url

        public string UrlAutoCompleteScript = "UrlAutocompletion";
        public string UrlAutoCompleteScriptTemplate = "new urlBuilder('{0}', '{1}');";

        #endregion

        #region Popup  Window

        public string PopupScriptKey = "PopupScript";

        #endregion

        #region Language Constants

        /// <summary>
        /// The ~ marks an application-relative path, and {0} picks the language file, so "en" gives
        /// ~/Files/js/constants.en.js.
        /// </summary>
        public string TextConstantsFileNameTemplate = "~/Files/js/constants.{0}.js";

        #endregion

        public string CloseLookupScriptName = "CloseLookup";

        #region Product Editor
        public string ProductEditorClientScriptKey = "ProductEditorClientScript";
        public string ProductEditorClientScriptFileName = "admin/Files/js/ProductEditor.js";
        /// <summary>
        /// {1} to {6} become quoted arguments of the Core.Web.ProductEditor constructor, and {0}
        /// prefixes the variable that stores the new object; Format throws FormatException if fewer
        /// than seven arguments follow this template.
        /// </summary>
        public string ProductEditorInitializeClientScript = "{0}ClientInstance = new Core.Web.ProductEditor('{1}', '{2}', '{3}', '{4}', '{5}', '{6}');";
        public string ProductEditorInitializeScriptName = "ProductEditorInitialize";
        #endregion

        #region Product  Image Editor

        public string AddProductImageInitializeScriptName = "AddProductImageInitialize";
        public string AddProductImageInitializeScript = "{0}ClientInstance = new Core.Web.Admin.AddProductImage('{1}', '{2}');";

        #endregion

        #region ProductGoogleExport

        public string ProductGoogleExportScriptName = "ProductGoogleExport";

        #endregion

        #region ProductGoogleExportResult

        public string ProductGoogleExportResultScriptName = "ProductGoogleExportResult";

        #endregion

        #region ResendLinksResult

        public string ResendLinksResultScriptName = "ResendLinksResult";

        #endregion

        #region Customer Editor
        public string CustomerEditorClientScriptFileName = "Files/js/CustomerEditor.js";
        public string CustomerEditorInitializeClientScript = "{0}ClientInstance = new Core.Web.CustomerEditor('{1}', '{2}');";
        public string CustomerEditorInitializeScriptName = "CustomerEditorInitialize";
        #endregion


        /// <summary>
        /// {0} is bare and must be script such as an id number; {1} to {3} become quoted option
        /// values, and {{ }} form the options object, whose buyEnable gets the value of this where
        /// the script runs.
        /// </summary>
        public string BuyProductTemplate = "new buyProduct({0}, {{serviceUrl: '{1}', basketViewTemplate: '{2}', basketContentTemplate: '{3}', buyEnable : this}});";

        public string TreeTableTemplate = "$('{0}').treeTable();";
        public string OrderItemsTable = "$('.TableData table').treeTable();";
        
        public string MainMenuTemplate = "MainMenu.js";

        public string ProductInfoTemplate = "ProductInfo.js";

        public string ReviewEditorTemplate = "ReviewEditor.js";

        public string ReviewListingTemplate = "ReviewListing.js";

        public string ReviewPaginatorTemplate = "ReviewPaginator.js";

        public string BasketContentTemplate = "BasketContent.js";
        public string BasketViewTemplate = "BasketView.js";
        public string BasketGetStartedTemplate = "BasketGetStarted.js";

        public string ForgotPasswordTemplate = "ForgotPassword.js";
        public string SendLinkToFriendTemplate = "SendLink.js";

        public string SwitchTextModeScript = "Core.Web.SwitchTextMode('{0}', '{1}', {2});";
        public int SwitchTextModeTimeout = 2000;

        /// <summary>
        /// Six quoted arguments go to the Core.Web.Admin.LoginForm constructor; unlike the editor
        /// initializers, the result is not stored in a variable.
        /// </summary>
        public string AdminLoginFormInitializationTemplate = "new Core.Web.Admin.LoginForm('{0}', '{1}', '{2}', '{3}', '{4}', '{5}');";

        //For custom jQuery selectors

        public string JQueryClassSelectorTemplate = ".{0}";
        /// <summary>
        /// Class, id and element selector templates: "Grid" gives .Grid, #Grid and Grid.
        /// </summary>
        public string JQueryIdSelectorTemplate = "#{0}";
        public string JQueryElementNameSelectorTemplate = "{0}";

        public string JQueryDocumentSelector = "document";
        public string JQueryFormSelector = "form";

        /// <summary>
        /// Wraps {0} in a jQuery DOM-ready handler: "init();" gives $(function() {init();});.
        /// </summary>
        public string JQueryOnDomReadyTemplate = "$(function() {{{0}}});";

        public string JQueryForgotPasswordTemplate = "$('{0}').forgotPassword({{templateUrl : '{1}', serviceUrl : '{2}'}});";

        /// <summary>
        /// {3} sits inside a single-quoted HTML string, so it must not hold an unescaped single
        /// quote; {2} is bare script.
        /// </summary>
        public string JQueryShowMessageTemplate = "$('{0}').messageBox('{1}', {2}, '<div class=\"SysInfo\"><p>{3}</p></div>');";
        /// <summary>
        /// {3} is bare and becomes the list option, so it must be a script value such as an array
        /// literal: "['a','b']" gives {list: ['a','b']}.
        /// </summary>
        public string JQueryShowErrorMessageTemplate = "$('{0}').messageBox('{1}', {2}, $.generateList, {{list: {3}}});";
        public string JQueryShowMessageScriptName = "ShowMessage";

        public string JQueryCollapsableBlockScriptTemplate = "$('{0}').collapsableBlock('{1}', '{2}', '{3}', '{4}', {5});";
        public string JQueryCollapsableBlockScriptNameTemplate = "CollapsableBlock{0}";

        /// <summary>
        /// {1} is the handler body: "#save" and "go();" give $('#save').click(function() {go();});.
        /// </summary>
        public string jQueryBindOnClick = "$('{0}').click(function() {{{1}}});";

        public string LightBoxScriptKey = "JQueryLightBox";
        public string LightBoxScriptFileName = "Files/js/jquery.lightbox.js?ie6_upgrade=false";

        public string ImagePopupScriptFileName = "admin/Files/js/ImagePopup.js";


        public string JQueryProgressBarScriptPath = "Files/js/jQuery/jquery.progressbar.js";
        public string JQueryProgressBarScriptKey = "JQueryProgressBarScript";

        public string JQueryTimersScriptPath = "Files/js/jQuery/jquery.timers.js";
        public string JQueryTimersScriptKey = "JQueryTimersScript";

        public string JQueryProgressMonitorScriptPath = "Files/js/jQuery/jquery.progressMonitor.js";
        public string JQueryProgressMonitorScriptKey = "JQueryProgressMonitorScript";

        public string JQuerySelectBoxesScriptPath = "Files/js/jQuery/jquery.selectboxes.js";
        public string JQuerySelectBoxesScriptKey = "JQuerySelectBoxes";

        public string JQueryCascadeSelectsScriptPath = "Files/js/jQuery/jquery.cascadeSelects.js";
        public string JQueryCascadeSelectsScriptKey = "JQueryCascadeSelects";

        public string SearchAutoCompleteHandlerUrl = "SearchAutomaticComplete.aspx";
        /// <summary>
        /// The key the auto-completion keywords are served under by the handler of
        /// SearchAutoCompleteHandlerUrl.
        /// </summary>
        public string SearchAutoCompleteServiceKey = "AutoCompletionKeywords";

        /// <summary>
        /// On key code 13, the Enter key, and subject to the isShowAutoCompleteItems check, this
        /// runs {0} and returns false to cancel the key's default action; {0} is followed by a
        /// semicolon, so a bare call is enough.
        /// </summary>
        public string OnEnterSearchScriptPattern = "if (event.keyCode == '13' && (typeof isShowAutoCompleteItems == undefined || !isShowAutoCompleteItems)) {{ {0}; return false;}};";
        
        /// <summary>
        /// A verbatim string, so its line breaks and spaces stay in the output; {0} is the element
        /// id, prefixed with #, and {1} is the container class, while the other class names and the
        /// slide animation are fixed in the text.
        /// </summary>
        public string ComboBoxInitializeScriptPattern = @"$(function() {{$('#{0}').combobox(

                {{ 
                    comboboxContainerClass: '{1}', 
                    comboboxValueContainerClass: 'comboboxValueContainer', 
                    comboboxValueContentClass: 'comboboxValueContent', 
                    comboboxDropDownClass: 'comboboxDropDownContainer', 
                    comboboxDropDownButtonClass: 'comboboxDropDownButton', 
                    comboboxDropDownItemClass: 'comboboxItem', 
                    comboboxDropDownItemHoverClass: 'comboboxItemHover', 
                    comboboxDropDownGroupItemHeaderClass: 'comboboxGroupItemHeader', 
                    comboboxDropDownGroupItemContainerClass: 'comboboxGroupItemContainer', 
                    animationType: 'slide'
                }}

            );}});";

        public string ComboBoxClass = "comboboxContainer";

        public string ComboBoxScriptFileName = "Files/js/jQuery/jquery.combobox.js";
        
        public string ComboBoxKey = "comboboxKey";

        public string UpdateWishListSize = "UpdateWishListSize";
        /// <summary>
        /// Writes {0} as HTML into the element with id wishListSize; 3 gives
        /// $('#wishListSize').html('3');.
        /// </summary>
        public string WishListSizeUpdateTemplate = "$('#wishListSize').html('{0}');";
    }
}
