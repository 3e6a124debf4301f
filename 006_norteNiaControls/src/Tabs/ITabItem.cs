/*
 * Contract for one tab: a title, CSS classes for active, disabled and normal states, active and
 * enabled flags, a click script, a nullable explicit width beside an estimated width and a
 * pixels-per-symbol setting, and its own render and data-bind calls.
 */
using System;
using System.Web.UI;

namespace norteNia.Controls.Tabs
{
    public interface ITabItem
    {
        string Title { get; set;}

        string ActiveCssClass { get; set; }

        string DisabledCssClass { get; set; }

        string CssClass { get; set; }

        bool Active { get; set;}

        bool Enabled { get; set;}
		
		string OnClick { get; set; }

        String ClientID { get; } 

        String ActivateReference { get; }

        Control InnerContent { get; }

        int? Width { get; set; }

        int EstimatedWidth { get; }

        int PixelsPerSymbol { get; set; }
		
		void RenderControl(HtmlTextWriter writer);
		
		void ForceDataBind();
    }
}
