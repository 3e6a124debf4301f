/*
 * Holds the settings shared by the input controls, with the field initializers as defaults and
 * XmlConfigProvider pointed at Config/InputsConfig.xml. Controls read these settings through
 * Config<InputsConfig>.Current. The groups serve CheckBox markup rewriting, DropDownListField
 * field names, FieldView classes and symbols, and DateTextBox classes and scripts.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Inputs {
    [ ConfigProvider( typeof( XmlConfigProvider ), "Config/InputsConfig.xml" ) ]
    public class InputsConfig : Config<InputsConfig> {
        // regex patterns
        public string IncorrectCheckBoxPattern = "^&<span.*?><input.*?/></span>$";
        /// <summary>
        /// CheckBox.Render uses these to strip the inner tag opening and the closing span, then
        /// renames the span to an input.
        /// </summary>
        public string IncorrectInputStart = "><input";
        public string SpanEnd = "</span>";
        public string SpanStart = "<span";
        public string InputStart = "<input";
        public int PostcodeTopShift;
        
        // DropDownListField
        public string DropDownListDefaultTextField = "Name";
        public string DropDownListStaticCollectionTextField = "Text";
        public string DropDownListStaticCollectionValueField = "Value";
        // FieldView
        public string RequiredCssClass = "field-required";
        public string ErrorCssClass = "FieldError";
        public string AsterixCssClass = "note";
        public string NormalCssClass = "";
        public string Asterix = "*";
        public string Colons = ":";

        public string SelectDateIcon = "Files/images/controls/calendar/SelectDate.gif";
      
        // DateTextBox
        public string CalendarButtonClass = "ico-calendar";
        public string CalendarClearButtonClass = "ico-calendar-clear";
        public string DateTextBoxDateFormat = "dd/mm/yy";
        public string CalendarButtonOverClass = "over";
        /// <summary>
        /// A string.Format template whose doubled braces are literal. {0} is the box's client ID,
        /// {1} its date format, and {2} the assistant variable whose onCloseHandler becomes the
        /// picker's onClose.
        /// </summary>
        public string CalendarSetupScript = "$(function() {{ $('#{0}').datepicker( {{ dateFormat: '{1}', onClose: Function.createDelegate( {2}, {2}.onCloseHandler ) }} ); }} );";
        public string DatepickerAssistantInstanceName = "datePickerAssistant";
        /// <summary>
        /// Filled, in order, with the assistant variable, client ID, hint text, default style and
        /// hint style; the styles are inserted as object literals, not quoted strings.
        /// </summary>
        public string DatepickerAssistantScriptTemplate = "{0} = new norteNia.Controls.DatepickerAssistant('#{1}', '{2}', {3}, {4});";
        public string DatepickerClearHandlerTemplate = "javascript:{0}.clear();";
        public string DatepickerAssistantScriptName = "DatepickerAssistant";
        public string ClearButtonIDPostfix = "Clear";
        public string DateInputHintText = "Click here to select a date";
        public string HintDateInputTextStyle = "{color:'#8c8c8c'}";
        public string DefaultDateInputTextStyle = "{color:'#000000'}";

        public int PostcodeLeftShift = 168;
    }
}
