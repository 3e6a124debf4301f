/*
 * Represents one section of an accordion. Each section has a title, a single PlaceHolder of inner
 * content kept as its only child control, CSS classes defaulted from AccordionConfig, an Active
 * flag, and element IDs for the title and content derived from ClientID. Rendering goes to a
 * renderer that must implement IAccordionItemRenderer, with AccordionItemLiRenderer as the
 * default. The Accordion's Items setter adds these items as its children and switches off all but
 * the first Active one.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls.Constants;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Accordions
{
    public class AccordionItem : BaseControl, IAccordionItem
    {
        #region Properties

        #region General

        private string title = string.Empty;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }


        #endregion
        #region Visual

        /// <summary>
        /// Class defaults are read from AccordionConfig at construction; with the defaults,
        /// ActiveCssClass and CssClass are both "item".
        /// </summary>
        private string activeCssClass = Config<AccordionConfig>.Current.ActiveItemCssClass;

        public string ActiveCssClass
        {
            get { return activeCssClass; }
            set { activeCssClass = value; }
        }

        private string cssClass = Config<AccordionConfig>.Current.ItemCssClass;

        public override string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        private string contentCssClass = Config<AccordionConfig>.Current.ContentCssClass;

        public string ContentCssClass
        {
            get { return contentCssClass; }
            set { contentCssClass = value; }
        }

        public string TitleID
        {
            // A ClientID of "acc_item1" gives "acc_item1_Title"; ContentID ends in "_Content" the
            // same way.
            get { return ClientID + Config<AccordionConfig>.Current.ItemsDelimeter + Config<AccordionConfig>.Current.TitleIDSuffix; }
        }

        public string ContentID
        {
            get { return ClientID + Config<AccordionConfig>.Current.ItemsDelimeter + Config<AccordionConfig>.Current.ContentIDSuffix; }
        }

        private bool active = false;

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        #endregion
        #region Content

        private PlaceHolder innerContent;

        [Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PlaceHolder InnerContent
        {
            get { return innerContent; }
            set { 
                // Setting the content removes any other child controls, leaving the placeholder as
                // the only one.
                innerContent = value; 
                Controls.Clear();
                Controls.Add(value);
            }
        }

        #endregion
        #region Visual override

        public override IControlRenderer Renderer
        {
            set
            {
                // An incompatible renderer throws ArgumentException; an accepted one gets this
                // item as its Item before the base stores it.
                IAccordionItemRenderer accordionItemRenderer = value as IAccordionItemRenderer;

                if (accordionItemRenderer == null)
                {
                    throw new ArgumentException("Renderer for AccordionItem should extend IAccordionItemRenderer.");
                }

                accordionItemRenderer.Item = this;
                base.Renderer = value;
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            get
            {
                return new AccordionItemLiRenderer();
            }
        }

        #endregion
        #endregion
    }
}
