/*
 * Default client-side event attribute names, embedded script resource names and string.Format
 * templates for inline JavaScript. Doubled braces in the templates are format escapes and come out
 * as single braces. The ConfigProvider attribute ties the class to an XML file under
 * Config/Controls.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/JSConstants.xml")]
    public class JSConstants : Config<JSConstants>
    {   
        //JS events:
        public string ClickEvent = "onclick";
        public string ChangeEvent = "onchange";
        public string BlurEvent = "onblur";
        public string FocusEvent = "onfocus";
        public string MouseOverEvent = "onmouseover";
        public string MouseOutEvent = "onmouseout";
        public string KeyDownEvent = "onkeydown";
        public string OnMouseDownEvent = "onmousedown";
        public string OnMouseUpEvent = "onmouseup";

        /// <summary>
        /// {0} is the script body, so "go()" gives onclick="javascript:go()".
        /// </summary>
        public string OnClickScriptTemplate = "onclick=\"javascript:{0}\"";

        /// <summary>
        /// These are embedded resource names, namespace-qualified file names rather than paths.
        /// </summary>
        public string CoreScriptFileName = "norteNia.Controls.ClientScripts.norteNiaCore.js";
        public string BllScriptFileName = "norteNia.BLL.ClientScripts.norteNiaBll.js";

        public string CollapsableBoxScriptFileName = "norteNia.Controls.ClientScripts.norteNiaCollapsableBox.js";
        public string TreeScriptFileName = "norteNia.Controls.ClientScripts.norteNiaTree.js";
        public string TabContainerScriptFileName = "norteNia.Controls.ClientScripts.norteNiaTabContainer.js";
        public string ExtendedControlsScriptFileName = "norteNia.ExtendedControls.ClientScripts.ExtendedControls.js";
        public string AccordionScriptFileName = "norteNia.Controls.ClientScripts.norteNiaAccordion.js";
        public string DatepickerAssistantFileName = "norteNia.Controls.ClientScripts.norteNiaDatepickerAssistant.js";

        public string JavascriptPrefix = "javascript:";
        public string Void = "javascript:void(0);";
        public string Null = "null";
        public string JavascriptOperatorDelimiter = ";";
        /// <summary>
        /// This is appended to button click scripts; returning false from an inline handler stops
        /// the button's default action.
        /// </summary>
        public string ButtonClickPostfix = " return false;";
        public string AlertTemplate = "alert('{0}');";
        public string DocumentLocationPattern = "document.location='{0}';";
        /// <summary>
        /// With "go();" this gives: if (event.keyCode == '13') { go(); return false;};
        /// </summary>
        public string OnEnterScriptPattern = "if (event.keyCode == '13') {{ {0} return false;}};";

        public string AnchorTemplate = @"<a href=""javascript:void(0);"" onclick=""{0}"">{1}</a>";

        /// <summary>
        /// {0} is the body and {1} the delay in milliseconds: "f();" and 500 give
        /// window.setTimeout(function() {f();}, 500);
        /// </summary>
        public string SetTimeoutScriptPattern = "window.setTimeout(function() {{{0}}}, {1});";
        public string SetClassPattern = @"javascript:setClass(this, '{0}');";
        public string CheckByPrefixPattern = @"javascript:checkByPrefix('{0}', '{1}', '{2}', this, '{3}', '{4}');";
        public string CheckAllByPrefixPattern = @"javascript:checkAllByPrefix('{0}', this.checked, '{1}', '{2}', '{3}');";

        /// <summary>
        /// Returning true from window.onerror stops the browser's own error report after {0} runs.
        /// </summary>
        public string ErrorHandlerPattern = "window.onerror = function(message, url, lineNumber)  {{{0}return true;}};";
        public string ErrorHandlerScript = "ErrorHandlerScript";

        public string HighlightElement = "javascript:highlightElement(this);";
        public string UnHighlightElement = "javascript:unhighlightElement(this);";

        public string ButtonMouseOutScript = "className = className.replace(' input-over', '');";
        /// <summary>
        /// The mouse-out template removes " {0}", which the mouse-over template adds, so both must
        /// receive the same class name.
        /// </summary>
        public string ButtonMouseOutScriptTemplate = "className = className.replace(' {0}', '');";
        public string ButtonMouseOverScript = "className += ' input-over';";
        public string ButtonMouseOverScriptTemplate = "className += ' {0}';";

        /// <summary>
        /// Clicks the element whose id is {0}, only if $get finds it.
        /// </summary>
        public string ForceInputControlClickScriptPattern = "javascript:element = $get('{0}'); if (element){{element.click();}}";
        public string PageConstructorTemplate = "{0} = new norteNia.Bll.Page('{1}', '{2}', '{3}', '{4}');";
        /// <summary>
        /// {1} runs only when the user confirms message {0}.
        /// </summary>
        public string ConfirmationScriptTemplate = "if (confirm('{0}')) {{{1}}}";

        public string Initialization = "Initialization";
        public string Instance = "Instance";
        public string AutoCollapse = "AutoCollapse";
        public string PageScriptInstance = "pageScriptInstance";
    }
}
