using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.Core.Config.Constants;

namespace norteNia.Controls
{
    /// <summary>
    /// Provides a box control with ability to collapse and expand its body
    /// </summary>
    public class CollapsableBox : BaseControl
    {
        private PlaceHolder header;
        /// <summary>
        /// Only the body exists by default; header and footer stay null until they are set, and
        /// rendering skips whichever is null.
        /// </summary>
        private PlaceHolder body = new PlaceHolder();
        private PlaceHolder footer;
        private string cssClass;
        private bool isCollapsable;
        /// <summary>
        /// Expanded on start unless this is set false; the value reaches the client only when
        /// IsCollapsable is true.
        /// </summary>
        private bool isExpandedOnStart = true;

        /// <summary>
        /// Configuration object
        /// </summary>
        public CollapsableBoxConfig Config
        {
            get { return norteNia.Core.Config.Constants.Config<CollapsableBoxConfig>.Current; }
        }

        /// <summary>
        /// Inner header <see cref="Control"/> of the collapsable box
        /// </summary>
        [Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PlaceHolder Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Inner body <see cref="Control"/> of the collapsable box
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PlaceHolder Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// Inner footer <see cref="Control"/> of the collapsable box
        /// </summary>
        [Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PlaceHolder Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// CSS class of the collapsable box
        /// </summary>
        public override string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether box is collapsable or not
        /// </summary>
        public bool IsCollapsable
        {
            get
            {
                return isCollapsable;
            }
            set
            {
                isCollapsable = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating wheter body is expanded on start or not
        /// </summary>
        public bool IsExpandedOnStart
        {
            get { return isExpandedOnStart; }
            set { isExpandedOnStart = value; }
        }
        
        /// <summary>
        /// <see cref="CollapsableBox"/> instance <see cref="ClientScriptManager"/> ID.
        /// Is the <see cref="CollapsableBox"/>'s <see cref="Control.ClientID"/> property followed by the configured suffix
        /// </summary>
        private string ScriptInstanceID
        {
            get
            {
                return ClientID + Config.CollapsableBoxStartUpScriptID;
            }
        }

        /// <summary>
        /// <see cref="CollapsableBox"/> ID of the body part
        /// </summary>
        private string BodyID
        {
            get
            {
                return ClientID + Config.CollapsableBoxBodyID;
            }
        }

        /// <summary>
        /// <see cref="CollapsableBox"/> ID of the header part
        /// </summary>
        private string HeaderID
        {
            get
            {
                return ClientID + Config.CollapsableBoxHeaderID;
            }
        }

        #region Render methods

        /// <summary>
        /// Raises the Init event and adds the body to the child controls
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> object that contains the event data</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Adding the body to Controls makes it take part in the page lifecycle, so its
            // children get events and view state. Header and footer are not added and only render.
            Controls.Add(body);
            AddScriptResource(new ScriptResource(typeof(CollapsableBox), js.CollapsableBoxScriptFileName));
        }

        /// <summary>
        /// Called by the ASP.NET page framework to notify server controls
        /// that use composition-based implementation to notify them that
        /// this instance is about to be rendered
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The startup script is registered in PreRender, before rendering, and only for
            // collapsible boxes; a plain box renders static markup with no script.
            if (IsCollapsable)
            {
                RegisterScripts();
            }
        }

        /// <summary>
        /// Called by the ASP.NET page framework to render
        /// the content of the server control into <see cref="HtmlTextWriter"/> stream.
        /// 
        /// Please use
        /// <see cref="RenderHeader"/>, <see cref="RenderBody"/> and <see cref="RenderFooter"/>
        /// methods for additional rendering tuning.
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                // Header and body ids come from ClientID plus the configured suffixes, the same
                // values passed to the startup script, so the two must stay in step.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, HeaderID);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.CollapsableBoxHeaderCssClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                {
                    RenderHeader(writer);
                }
                writer.RenderEndTag();

                writer.AddAttribute(HtmlTextWriterAttribute.Id, BodyID);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.CollapsableBoxBodyCssClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                {
                    RenderBody(writer);
                }
                writer.RenderEndTag();

                // The footer div has no id, so the client script cannot address it; only the
                // header and body are referenced.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.CollapsableBoxFooterCssClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                {
                    RenderFooter(writer);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders <see cref="Header"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        protected virtual void RenderHeader(HtmlTextWriter writer)
        {
            if (Header != null)
            {
                Header.RenderControl(writer);
            }
        }

        /// <summary>
        /// Renders <see cref="Body"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        protected virtual void RenderBody(HtmlTextWriter writer)
        {
            if (Body != null)
            {
                Body.RenderControl(writer);
            }
        }

        /// <summary>
        /// Renders <see cref="Footer"/> instance into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> stream used for rendering</param>
        protected virtual void RenderFooter(HtmlTextWriter writer)
        {
            if (Footer != null)
            {
                Footer.RenderControl(writer);
            }
        }

        #endregion

        #region Scripts

        /// <summary>
        /// Registers all requered by <see cref="CollapsableBox"/> server control javascripts
        /// </summary>
        private void RegisterScripts()
        {
            // Placeholders are {0} header id, {1} body id and {2} the lowercase start state, for
            // example "true".
            string functionText = string.Format(Config.CollapsableBoxStartUpScript,
                HeaderID, BodyID, IsExpandedOnStart.ToString().ToLower());
            ClientScriptManager.RegisterStartUpScript(ScriptInstanceID, functionText);
        }
        #endregion
    }
}
