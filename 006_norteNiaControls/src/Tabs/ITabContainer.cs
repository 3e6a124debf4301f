/*
 * Contract for a tab strip with a scrollable header area: its items and active item, scroll speed
 * and interval settings, explicit and estimated widths, and a hidden field whose ID and name carry
 * the scroll shift. Two enums name the choices for scroller button visibility and width priority.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;


namespace norteNia.Controls.Tabs
{
    public interface ITabContainer
    {
        /// <summary>
        /// The list is non-generic, so items are not typed as ITabItem here.
        /// </summary>
        IList Items { get; set; }

        ITabItem ActiveItem { get; set; }


        int PixelsScrolledPerTimeInterval { get; set; }

        int TimeIntervalForScrolling { get; set; }

        int? ScrollableAreaWidth { get; set; }

        int ScrollableAreaEstimatedWidth { get; }

        WidthPriority WidthPriority { get; set; }

        int ScrollableAreaShift { get; set; }

        ScrollerButtonsVisibilityType ScrollerButtonsVisibilityType { get; set; }

        string ScrollableAreaShiftHiddenFieldID { get; }

        string ScrollableAreaShiftHiddenFieldName { get; }

    }

    /// <summary>
    /// Values start at 1, so default(ScrollerButtonsVisibilityType) is 0 and matches no named
    /// member.
    /// </summary>
    public enum ScrollerButtonsVisibilityType
    {
        Visible = 1,
        Invisible = 2,
        Auto = 3

    }

    /// <summary>
    /// ExplicitClientEstimated is 0 and therefore the default.
    /// </summary>
    public enum WidthPriority
    {
        ExplicitClientEstimated,
		ClientExplicitEstimated		
    }
}
