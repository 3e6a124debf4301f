/*
 * Lists the static option sets an input may use and defines IRichInput: a control template, an
 * untyped property value, server and client IDs, a CSS class and a Clear call.
 */
using norteNia.Controls.Inputs.Common;

namespace norteNia.Controls.Inputs
{
    public enum StaticListCollection
    {
        /// <summary>
        /// None is 0, so it is the enum's default value.
        /// </summary>
        None,
        Sex,
        Title,
        Day,
        Month,
        Year,
        Minute,
        Hour,
        TextDay,
        QuarterMinutes,
        EvenNumbers,
        QuarterMinutesHour,
        Radius,
        Permission,
        LoginUrl
    }
    
    public interface IRichInput
    {
        IControlTemplate Template { get; }

        object PropertyValue { get; set; }

        string ID { get; set; }

        string ClientID { get; }

        string CssClass { get; set; }

        void Clear();
    }
}
