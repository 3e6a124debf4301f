/*
 * Keeps an ordered list of AccordionItem children with at most one active item. The active item is
 * tracked both as the item and as its index, and every setter keeps the two in step. During OnInit
 * the control reads the posted hidden field named by ActiveItemIndexHiddenFieldName to restore the
 * selection, then queues its client script resource. Rendering goes to a renderer that must
 * implement IAccordionRenderer and gets a back-reference; AccordionUlRenderer is the default that
 * BaseControl.OnLoad installs. AccordionConfig supplies the CSS classes, script patterns and ID
 * pieces.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls.Constants;
using norteNia.Controls.Renderers;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Accordions
{
    public class Accordion : BaseControl, IAccordion
    {
        #region Construction
        protected override void OnInit(EventArgs e)
        {
            // Runs before base.OnInit and depends on Items already being filled; with an empty
            // list every posted index is out of range, so the selection is cleared.
            LoadItemsState(Request.Form);

            // Returns false without adding anything when the page does not implement
            // IScriptResourceManager.
            AddScriptResource(new ScriptResource(typeof(Accordion), js.AccordionScriptFileName));

            base.OnInit(e);
        }
        #endregion
        #region Properties

        #region Visual override

        public override IControlRenderer Renderer
        {
            set
            {
                // Only the setter is overridden. A renderer of another kind is rejected with
                // ArgumentException before anything is stored, and an accepted one is pointed at
                // this accordion before the base stores it.
                IAccordionRenderer accordionRenderer = value as IAccordionRenderer;

                if (accordionRenderer == null)
                {
                    throw new ArgumentException("Renderer for Accordion should extend IAccordionRenderer.");
                }

                accordionRenderer.Accordion = this;
                base.Renderer = value;
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            get
            {
                // A new renderer object on every read; BaseControl.OnLoad passes it through the
                // Renderer setter, which binds it to this accordion.
                return new AccordionUlRenderer();
            }
        }

        #endregion

        private List<AccordionItem> items = new List<AccordionItem>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        public List<AccordionItem> Items
        {
            get { return items; }
            set
            {
                // Replacing the list resets the selection and rebuilds every child control from
                // the list in order, removing any other children. The first item with Active true
                // becomes the active one and later Active items are switched off, so flags [false,
                // true, true] give index 1 and clear the third item's flag.
                items = value;
                activeItem = null;
                activeItemIndex = null;

                Controls.Clear();    
                int i = 0;
                foreach (AccordionItem item in Items)
                {
                    Controls.Add(item);
                    if (item.Active)
                    {
                        if(activeItem == null) //this is first item with Active == true
                        {
                            activeItem = item;
                            activeItemIndex = i;
                        }
                        else
                        {
                            item.Active = false;
                        }
                    }
                    i++;
                }
            }
        }
        

        private AccordionItem activeItem;

        public AccordionItem ActiveItem
        {
            get { return activeItem; }
            set
            {
                if(value == null)
                {
                    activeItem = null;
                    activeItemIndex = null;
                    return;
                }

                // The item must be in Items, and its index comes from IndexOf, so the first
                // matching position is used. Neither this setter nor ActiveItemIndex changes any
                // item's Active flag.
                if(!items.Contains(value))
                {
                    throw new ArgumentException("Active item is not present at the Items collection");
                }

                activeItem = value;
                activeItemIndex = items.IndexOf(activeItem);
            }
        }

        private int? activeItemIndex = null;

        public int? ActiveItemIndex
        {
            get { return activeItemIndex; }
            set
            {
                if(value == null)
                {
                    activeItem = null;
                    activeItemIndex = null;
                    return;                    
                }

                // Valid range is 0 to Items.Count - 1: with three items, 2 selects the third item
                // and 3 throws.
                if( value >= items.Count || value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", "Active item index should not be less than zero or greater or equal than Items count");
                }

                activeItemIndex = value;
                activeItem = items[(int)activeItemIndex];
            }
        }

        /// <summary>
        /// Default read from AccordionConfig when the control is constructed; the setter replaces
        /// it for this instance only.
        /// </summary>
        private string cssClass = Config<AccordionConfig>.Current.WholeControlCssClass;

        public override string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        #region Hidden fields

        private void LoadItemsState(NameValueCollection requestForm)
        {
            int itemIndex;
            // Missing or non-numeric posted values, the "not chosen" value (default -1), and other
            // values outside the item range all clear the selection.
            if (int.TryParse(requestForm[ActiveItemIndexHiddenFieldName], out itemIndex))
            {
                if (itemIndex != Config<AccordionConfig>.Current.ActiveItemNotChosenIndexValue
                    && itemIndex >= 0 && itemIndex < items.Count)
                {
                    ActiveItemIndex = itemIndex;
                }
                else
                {
                    ActiveItemIndex = null;
                }
            }
            else
            {
                ActiveItemIndex = null;
            }   
        }

        public string ActiveItemIndexHiddenFieldID
        {
            // Built from ClientID, the configured delimiter and the field name: with the defaults,
            // a ClientID of "main_acc" gives "main_acc_ActiveItemIndex".
            get { return ClientID + Config<AccordionConfig>.Current.ItemsDelimeter + Config<AccordionConfig>.Current.ActiveItemIndexHiddenFieldID; }
        }

        public string ActiveItemIndexHiddenFieldName
        {
            // Same string as the ID, so the element's id is also the form key that LoadItemsState
            // reads on postback.
            get { return ActiveItemIndexHiddenFieldID; }
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Settings read as Config&lt;AccordionConfig&gt;.Current; the attribute ties the class to
    /// XmlConfigProvider and Config/AccordionConfig.xml, and the initializers give the values in
    /// code.
    /// </summary>
    [ConfigProvider(typeof (XmlConfigProvider), "Config/AccordionConfig.xml")]
    public class AccordionConfig : Config<AccordionConfig>
    {
        public string ContentCssClass = "item-content";
        public string ActiveItemCssClass = "item";
        public string WholeControlCssClass = "side-controls";
        public string ItemCssClass = "item";
        public string TitleCssClass = "item-name";
        public string ExpandedTitleCssClass = "expanded";

        /// <summary>
        /// Composite format string: it assigns a new norteNia.Controls.Accordion to the name in
        /// {0}, passing {1} unquoted and {2} and {3} inside single quotes.
        /// </summary>
        public string AccordionInitializationScriptPattern = "{0} = new norteNia.Controls.Accordion({1}, '{2}', '{3}');";
        public string AccordionItemScriptPattern = "new norteNia.Controls.AccordionItemDescription('{0}', '{1}')";
        public string AccordionInitializationScriptName = "Accordion";
        public string AccordionInitializationObjectSuffix = "Accordion";

        public string TitleIDSuffix = "Title";
        public string ContentIDSuffix = "Content";
        /// <summary>
        /// Joins ClientID to the suffixes in TitleID, ContentID and ActiveItemIndexHiddenFieldID.
        /// </summary>
        public string ItemsDelimeter = "_";

        public string ActiveItemIndexHiddenFieldID = "ActiveItemIndex";
        public int ActiveItemNotChosenIndexValue = -1;
    }
}
