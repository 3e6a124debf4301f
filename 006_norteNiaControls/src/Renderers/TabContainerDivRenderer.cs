/*
 * Writes a tab container's markup: a header div with optional left and right scroller links around
 * an unscrollable div that wraps the scrollable strip of every tab item, then a content div with
 * the active item's inner content, then a hidden input holding the current scroll shift. Container
 * must be set before RenderControl is called. Every element ID and script argument is built from
 * the container's ClientID plus configured parts, which is how the startup scripts registered here
 * find the rendered elements. When the scroller buttons are not Invisible, three startup scripts
 * are registered before any markup is written.
 */
using System;
using System.Web.UI;

using norteNia.Controls.Tabs;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Renderers
{
    /// <summary>
    /// Renders a scrollable set of <see cref="TabItem"/> controls
    /// </summary>
    public class TabContainerDivRenderer : AbstractControlRenderer, IControlRenderer
    {
        /// <summary>
        /// Message of the InvalidOperationException thrown by CheckContainerForNull when no
        /// container was assigned.
        /// </summary>
        private const string containerIsNullExceptionText = "container is null";
        /// <summary>
        /// Cache for TabContainerObjectName; filled on first read and never cleared, so assigning a
        /// different Container afterwards keeps the earlier name.
        /// </summary>
        private string tabContainerObjectName;
        private TabContainer container;

        /// <summary>
        /// Tab container to render
        /// </summary>
        public TabContainer Container
        {
            get { return container; }
            set { container = value; }
        }

        /// <summary>
        /// Renders <see cref="TabContainer"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // Must run first, because every later step dereferences container.
            CheckContainerForNull();

            // ScrollerButtonsVisible is true for every visibility type except Invisible, so Auto
            // also registers the scripts and renders the scroller links.
            if (ScrollerButtonsVisible)
            {
                RegisterStartUpScripts();
            }

            RenderTabsHeader(writer);
            writer.WriteLine();

            // The class attribute is added only when configured non-empty; AddAttribute applies to
            // the next RenderBeginTag, so it lands on the content div.
            if (!string.IsNullOrEmpty(Config<TabsConfig>.Current.ContentCssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.ContentCssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                // Only the active item's inner content is written here; the other items appear
                // only as headers in the scrollable strip.
                container.ActiveItem.InnerContent.RenderControl(writer);
            }
            writer.RenderEndTag();

            // Written after the content div, carrying the container's current shift as its value
            // under the container's field ID and name.
            RenderScrollableAreaShiftHiddenField(writer);
        }

        #region Private methods

        #region Whole rendering

        private void RenderTabsHeader(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Config<TabsConfig>.Current.WholeControlCssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.WholeControlCssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                if (ScrollerButtonsVisible)
                {
                    RenderLeftScrollerArea(writer);
                }

                if (!string.IsNullOrEmpty(Config<TabsConfig>.Current.UnscrollableAreaCssClass))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.UnscrollableAreaCssClass);
                }
                // The unscrollable div's ID is passed to the constants script, so it must match
                // UnscrollableAreaID.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, UnscrollableAreaID);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
               {
                   RenderScrollableArea(writer);
               }
               writer.RenderEndTag();

                if (ScrollerButtonsVisible)
                {
                    RenderRightScrollerArea(writer);
                }
            }
            writer.RenderEndTag();
        }

        private void RenderScrollableArea(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.ScrollableAreaCssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ScrollableAreaID);

            // An explicit width wins; the estimate is used only when ScrollableAreaWidth is null.
            // With no explicit width and an estimate of 300, the style pattern receives 300 as
            // argument 0 and the shift as argument 1.
            int width = container.ScrollableAreaWidth ?? container.ScrollableAreaEstimatedWidth;
            string style = string.Format(Config<TabsConfig>.Current.ScrollableAreaStyle,
                width, container.ScrollableAreaShift);

            writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                // Every item, active or not, renders into the strip.
                foreach (ITabItem item in Container.Items)
                {
                    item.RenderControl(writer);
                }
            }
            writer.RenderEndTag();
        }

        private void RenderScrollableAreaShiftHiddenField(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, container.ScrollableAreaShiftHiddenFieldID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, container.ScrollableAreaShiftHiddenFieldName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, container.ScrollableAreaShift.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }


        #region Scrollers

        private void RenderLeftScrollerArea(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.LeftScrollerAreaCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                // The link uses the configured void reference as href; scrolling is driven only by
                // the mouse handlers below.
                writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Config<ControlConstants>.Current.TabLeftScrollerTitle);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, LeftScrollerID);
                // Pressing starts scrolling left and releasing stops it; both handlers address the
                // same client object through TabContainerObjectName.
                writer.AddAttribute(js.OnMouseDownEvent,
                    string.Format(Config<TabsConfig>.Current.StartScrollingToTheLeftScriptPattern, TabContainerObjectName));
                writer.AddAttribute(js.OnMouseUpEvent,
                    string.Format(Config<TabsConfig>.Current.StopScrollingScriptPattern, TabContainerObjectName));
                
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderRightScrollerArea(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<TabsConfig>.Current.RightScrollerAreaCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Config<ControlConstants>.Current.TabRightScrollerTitle);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, RightScrollerID);
                // Mirror of the left scroller: pressing starts scrolling right, releasing stops
                // it.
                writer.AddAttribute(js.OnMouseDownEvent,
                    string.Format(Config<TabsConfig>.Current.StartScrollingToTheRightScriptPattern, TabContainerObjectName));
                writer.AddAttribute(js.OnMouseUpEvent,
                    string.Format(Config<TabsConfig>.Current.StopScrollingScriptPattern, TabContainerObjectName));

                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
        
        #endregion

        #endregion

        #region ScriptManipulation

        /// <summary>
        /// Registered in the order constants, widths, initialization, each under its own key.
        /// </summary>
        private void RegisterStartUpScripts()
        {
            RegisterTabConstantsScript();
            RegisterWidthConstantsScript();
            RegisterTabInitializationScript();
        }

        private void RegisterTabConstantsScript()
        {
            bool autoMode;
            // autoMode is true only for Auto; it reaches the script as lowercase "true" or
            // "false".
            if (container.ScrollerButtonsVisibilityType == ScrollerButtonsVisibilityType.Auto)
            {
                autoMode = true;
            }
            else
            {
                autoMode = false;
            }
            // Nine arguments fill pattern slots 0 through 8 in this order, so any change here must
            // match the configured TabConstantsScriptPattern.
            string scriptText = string.Format(Config<TabsConfig>.Current.TabConstantsScriptPattern, ScrollableAreaID, 
                UnscrollableAreaID, RightScrollerID, LeftScrollerID, container.ScrollableAreaShiftHiddenFieldID,
                container.PixelsScrolledPerTimeInterval, container.TimeIntervalForScrolling, Config<TabsConfig>.Current.DisabledScrollerCssClass, autoMode.ToString().ToLower());

            // The key joins js.Initialization, the container's ClientID and a per-script ID, so
            // each container on a page registers its own scripts.
            container.ClientScriptManager.RegisterStartUpScript(
                js.Initialization + container.ClientID + Config<TabsConfig>.Current.TabConstantsScriptID, scriptText);
        }

        private void RegisterWidthConstantsScript()
        {
            bool scrollableAreaEstimatedWidthPriority;
            // The estimated-width flag is false only for ClientExplicitEstimated; every other
            // WidthPriority value sets it true.
            if (container.WidthPriority == WidthPriority.ClientExplicitEstimated)
            {
                scrollableAreaEstimatedWidthPriority = false;
            }
            else
            {
                scrollableAreaEstimatedWidthPriority = true;
            }

            // Argument 0 is "true" when no explicit width is set, for example a null
            // ScrollableAreaWidth; argument 1 is the estimated-width flag.
            string scriptText = string.Format(Config<TabsConfig>.Current.WidthConstantsScriptPattern, 
                (!container.ScrollableAreaWidth.HasValue).ToString().ToLower(), scrollableAreaEstimatedWidthPriority.ToString().ToLower());
            container.ClientScriptManager.RegisterStartUpScript(
                js.Initialization + container.ClientID + Config<TabsConfig>.Current.WidthConstantsScriptID, scriptText);
        }

        private void RegisterTabInitializationScript()
        {
            // The initialization pattern receives the same object name that the scroller handlers
            // call.
            string scriptText = string.Format(Config<TabsConfig>.Current.TabInitializationScriptPattern, TabContainerObjectName);
            container.ClientScriptManager.RegisterStartUpScript(
                js.Initialization + container.ClientID + Config<TabsConfig>.Current.TabInitializationScriptID,
                scriptText);
        }

        #endregion

        #region Properties

        private string TabContainerObjectName
        {
            get
            {
                if (tabContainerObjectName == null)
                {
                    // If ClientID were "tabs", the name is "tabs" followed by the configured
                    // suffix.
                    tabContainerObjectName = container.ClientID + Config<TabsConfig>.Current.TabContainerObjectSuffix;
                }
                return tabContainerObjectName;
            }
        }

        private string ScrollableAreaID
        {
            get
            {
                // Client ID, delimiter and configured part are concatenated; the other three ID
                // properties follow the same rule with their own configured part.
                return container.ClientID + Config<TabsConfig>.Current.ItemsDelimeter + Config<TabsConfig>.Current.ScrollableAreaID;
            }
        }

        private string UnscrollableAreaID
        {
            get
            {
                return container.ClientID + Config<TabsConfig>.Current.ItemsDelimeter + Config<TabsConfig>.Current.UnscrollableAreaID;
            }
        }

        private string RightScrollerID
        {
            get
            {
                return container.ClientID + Config<TabsConfig>.Current.ItemsDelimeter + Config<TabsConfig>.Current.RightScrollerID;
            }
        }

        private string LeftScrollerID
        {
            get
            {
                return container.ClientID + Config<TabsConfig>.Current.ItemsDelimeter + Config<TabsConfig>.Current.LeftScrollerID;
            }
        }

        #endregion

        #region DataValidation

        /// <summary>
        /// Checks <see cref="TabContainerDivRenderer.Container"/> for having a value
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="TabContainerDivRenderer.Container"/> has no value</exception>
        private void CheckContainerForNull()
        {
            if (container == null)
            {
                // Raised before any script registration or output, so nothing is written for an
                // unassigned container.
                throw new InvalidOperationException(containerIsNullExceptionText);
            }
        }

        /// <summary>
        /// Gets a value indicating whether scroller buttons are visible
        /// </summary>
        private bool ScrollerButtonsVisible
        {
            get
            {
                return container.ScrollerButtonsVisibilityType != ScrollerButtonsVisibilityType.Invisible;
            }
        }
        #endregion

        #endregion
    }
}
