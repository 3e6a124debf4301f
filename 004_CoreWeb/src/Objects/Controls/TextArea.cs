/*
 * Rich-text area control built on FCKEditorTextArea that sizes itself to 90% width and 400 pixels
 * high, takes its wrapper id suffix and highlight class from configuration, and registers the page
 * as script resource manager during init. At render time, a user whose permission is below the
 * minimum level gets the stored value in a plain div instead of the editor.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;
using norteNia.Controls;
using Core.Web.Constants;
using Core.DBO.Entity.Security;
using Core.DBO.Static;

namespace Core.Web.Objects.Controls
{
    public class TextArea : FCKEditorTextArea
    {
        /// <summary>
        /// Suffix read from JS configuration when the control is created; it is appended to
        /// ClientID so each editor gets its own wrapper id.
        /// </summary>
        protected String FCKWrapperID = Config<JSConstants>.Current.FckWrapperID;

        #region Constructors
        public TextArea() 
        {
            this.Width = Unit.Percentage(90);
            this.Height = 400;
        }
        #endregion

        #region Properties

        public override string WrapperID
        {
            get
            {
                return this.ClientID + FCKWrapperID;
            }
        }

        private readonly CoreControlTemplate template = new CoreControlTemplate();

        public override norteNia.Controls.Inputs.Common.IControlTemplate Template
        {
            get
            {
                return this.template;
            }
        }

        public CoreControlTemplate ExtendedTemplate
        {
            get
            {
                return this.template;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // The as cast leaves ScriptResourceManager null on pages not derived from BasePage.
            this.ScriptResourceManager = this.Page as BasePage;
            this.HighlightedCssClass = Config<CssConstants>.Current.InputRegionSelectedClass;
            base.OnInit(e);
            
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (this.ControlPermission < this.MinimalPermissionLevel)
            {
                // An empty read-only value adds the hide-row class, so the div takes no visible
                // space.
                if ((this.PropertyValue == null) || (string.IsNullOrEmpty(this.PropertyValue.ToString())))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.HideRowClass);
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Div.ToString());
                writer.Write(this.PropertyValue);
                writer.RenderEndTag();

                return;
            }

            base.Render(writer);
        }
    }
}
