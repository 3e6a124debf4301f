/*
 * A single tab of a tab control whose inner content is kept only while the tab is active, and
 * which turns a postback activation into an Activate event. OnInit registers ItemActivateHandler
 * for the MenuItemActivate action at the stage given by TabChangeEvent, and subscribes
 * TabItemActivateHandler to Activate. That handler sets isTabActivated, which OnLoad checks before
 * calling ForceDataBind on every IStatelessControl found inside InnerContent. Width hints live in
 * ViewState, and EstimatedWidth derives a width from the title length. Rendering goes through a
 * TabItemSpanRenderer that the Renderer setter binds to this item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using norteNia.Core.EventArguments;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Tabs
{
	public class TabItem : BaseControl,
		ITabItem
    {
        /// <summary>
        /// ViewState keys for Width, PixelsPerSymbol and TabMargins; the two int constants are the
        /// fallbacks used when those entries are absent.
        /// </summary>
        private const string widthKey = "widthKey";
        private const string pixelsPerSymbolKey = "pixelsPerSymbolKey";
        private const string tabMarginsKey = "tabMarginsKey";        
        private const int defaultTabMargins = 36;
        private const int defaultPixelsPerSymbol = 7; 

		private string title = String.Empty;
		/// <summary>
		/// Class defaults come from the shared TabsConfig instance at construction time and can be
		/// overridden per item through the properties.
		/// </summary>
		private string activeCssClass = Config<TabsConfig>.Current.ActiveItemCssClass;
		private string cssClass = Config<TabsConfig>.Current.ItemCssClass;
		private string disabledCssClass = Config<TabsConfig>.Current.DisabledItemCssClass;
        private bool active;
        private PlaceHolder innerContent;
        /// <summary>
        /// Null means never set, which Enabled reads as true.
        /// </summary>
        protected bool? enabled;
        private string onClick = String.Empty;
        /// <summary>
        /// Left unassigned it holds Init, the enum's zero value, so OnInit registers the activation
        /// handler for the Init stage unless this is set earlier.
        /// </summary>
        private ControlLifeCycleEvents tabChangeEvent;
        private List<IStatelessControl> innerStatelessControls;
        /// <summary>
        /// Set by TabItemActivateHandler and read only in OnLoad; an activation handled after this
        /// item's OnLoad does not trigger ForceDataBind in that request.
        /// </summary>
        private bool isTabActivated;
        public event EventHandler<EventArgs<ITabItem>> Activate;




		/// <summary>
		/// Postback handler for the MenuItemActivate action; the parsed arguments are ignored and
		/// the Activate event is raised.
		/// </summary>
		private void ItemActivateHandler(Dictionary<string, string> args)
		{
			FireItemActivateEvent();
		}

		private void FireItemActivateEvent()
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// invocation list, even if a subscriber detaches in between.
			EventHandler<EventArgs<ITabItem>> handler = Activate;
			if (handler != null)
				handler(this, new EventArgs<ITabItem>(this));
		}





		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string ActiveCssClass
		{
			get { return activeCssClass; }
			set { activeCssClass = value; }
		}

		public override string CssClass
		{
			get { return cssClass; }
			set { cssClass = value; }
		}

		public string DisabledCssClass
		{
			get { return disabledCssClass; }
			set { disabledCssClass = value; }
		}

		/// <summary>
		/// Determines whether this item is active.
		/// </summary>
		public bool Active
		{
			get { return active; }
			set { active = value; }
		}

		/// <summary>
		/// Gets or sets the inner content of this tab item.
		/// Inner content is rendered depending on <code>Active</code> flag.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public PlaceHolder InnerContent
		{
			get { return innerContent; }
			set
			{
				// The placeholder becomes the only child: any earlier children, including a
				// previous placeholder, are removed first.
				innerContent = value;
				Controls.Clear();
				Controls.Add(value);
			}
		}

		/// <summary>
		/// Determines whether a tab item can be selected(can be clicked).
		/// Non selectable tab items are rendered using <code>DisabledCssClass</code> css class.
		/// </summary>
		public virtual bool Enabled
		{
			// An item is enabled unless false was explicitly assigned.
			get { return enabled == null || enabled.Value; }
			set { enabled = value; }
		}

		/// <summary>
		/// Gets or sets the on click control's property.
		/// </summary>
		/// <value>The on click.</value>
		public string OnClick
		{
			get { return onClick; }
			set { onClick = value; }
		}

        public ControlLifeCycleEvents TabChangeEvent
        {
            get { return tabChangeEvent; }
            set { tabChangeEvent = value; }
        }

        public List<IStatelessControl> InnerStatelessControls
        {
            get
            {
                // Built lazily on first read and then cached, so stateless controls added to
                // InnerContent afterwards are not seen unless EnsureInnerStatelessControls is
                // called again.
                if (innerStatelessControls == null)
                {
                    EnsureInnerStatelessControls();
                }
                return innerStatelessControls;
            }
        }





        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The item subscribes to its own Activate event, so an activation postback both
            // reaches external subscribers and sets isTabActivated.
            AddHandler(actions.MenuItemActivate, ItemActivateHandler, TabChangeEvent);
            Activate += TabItemActivateHandler;

        }

        protected override void OnLoad(EventArgs e)
        {
            // Rebinding happens before base.OnLoad, so inner stateless controls get fresh data in
            // the same request in which the tab was activated.
            if (isTabActivated)
            {
                ForceDataBind();
            }

            base.OnLoad(e);

            // Inactive tabs drop their children here, so the inner content takes no part in the
            // rest of the page cycle or in rendering.
            if (!Active)
            {
                Controls.Clear();
            }
        }



        private void TabItemActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            isTabActivated = true;
        }

        public void EnsureInnerStatelessControls()
        {
            // Searches InnerContent and all its descendants, including InnerContent itself if it
            // matches; InnerContent must be set to give the search a root.
            innerStatelessControls = norteNia.Controls.Utilities.PageManager.GetControls<IStatelessControl>(InnerContent);
        }

        /// <summary>
        /// Works on the cached list, building it on first use.
        /// </summary>
        public void ForceDataBind()
        {
            foreach (var control in InnerStatelessControls)
            {
                control.ForceDataBind();
            }
        }

        #region ITabItem Members

        /// <summary>
        /// Explicit interface member exposing the same placeholder, typed as Control.
        /// </summary>
        System.Web.UI.Control ITabItem.InnerContent
        {
            get 
            {
                return InnerContent;
            }
        }

        #endregion

        #region ITabItem Members

        public string ActivateReference
        {
            get 
            {
                // Client script that posts back the MenuItemActivate action for this item, which
                // ItemActivateHandler then receives.
                return GetPostBackEventReference(actions.MenuItemActivate);
            }
        }

        #endregion

        #region ITabItem Members

        public int? Width
        {
            get 
            {
                object val = ViewState[widthKey];
                // Null when no width was stored; the unboxing cast also accepts a stored null.
                return (int?)val;
            }
            set 
            {
                ViewState[widthKey] = value;
            }
        }

        public int EstimatedWidth
        {
            get 
            {                
                // Example with defaults: a title of 6 characters gives 6 * 7 + 36 = 78 pixels; an
                // empty title gives only the margins, 36.
                return Title.Length * PixelsPerSymbol + TabMargins;
            }
        }

        public int PixelsPerSymbol
        {
            get
            {
                // Falls back to the constant only when ViewState holds nothing; a stored value,
                // even zero, wins.
                object val = ViewState[pixelsPerSymbolKey];
                if (val != null)
                {
                    return (int)val;
                }
                return defaultPixelsPerSymbol;
            }
            set
            {
                ViewState[pixelsPerSymbolKey] = value;
            }
        }

        public int TabMargins
        {
            get
            {
                object val = ViewState[tabMarginsKey];
                if (val != null)
                {
                    return (int)val;
                }
                return defaultTabMargins;
            }
            set
            {
                ViewState[tabMarginsKey] = value;
            }
        }

        #endregion

        public override Renderers.IControlRenderer Renderer
        {
            set
            {
                // The as cast yields null both for a null value and for any other renderer type,
                // so both cases throw ArgumentException.
                TabItemSpanRenderer rendererCasted = value as TabItemSpanRenderer;
                if (rendererCasted == null)
                {
                    throw new ArgumentException("Renderer for TabItem should extend TabItemDivRenderer.");
                }

                // The item is bound before the renderer is handed to the base, so the renderer
                // knows which tab it draws.
                rendererCasted.Item = this;

                base.Renderer = value;
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            get
            {
                // A new renderer instance is created on each read.
                return new TabItemSpanRenderer();
            }
        }
    }
}
