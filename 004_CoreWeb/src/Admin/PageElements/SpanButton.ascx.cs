/*
 * Link-style button whose click runs the JavaScript in Action and whose class follows Enabled; the
 * markup reads Action, CssClass, Title, ToolTip and Style. A disabled button gets the disabled
 * class, and its Action reads as the configured no-op script, while the stored action is kept for
 * when the button is enabled again.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;

namespace Core.Web.Admin.PageElements
{
	public partial class SpanButton : UserControl, IAttributeCollection
	{
        /// <summary>
        /// The disabled class is the enabled class plus "disabled"; CssClass picks one of the two
        /// according to Enabled.
        /// </summary>
        private string enableCssClass = "button button-fleft";
        private string disableCssClass = "button button-fleft disabled";
        private string action = Config<JSConstants>.Current.Void;
        private bool enabled = true;

		#region Properties

        /// <summary>
        /// Gets or sets the action code to execute when the button is clicked.
        /// </summary>
        /// <value>
        /// The action code to execute when the button is clicked.
        /// By default the Void is assigned to the action. 
        /// </value>
        public string Action
        {
            get
            {
                string action;
                if (Enabled)
                {
                    action = this.action;
                }
                else
                {
                    action = Config<JSConstants>.Current.Void;
                }

                return action;
            }
            // Adds the JavaScript prefix unless the value already has it, so a bare script such as
            // the postback reference that SettingsEditor assigns becomes a runnable link action.
            set
            {
                action = value;
                if(!action.StartsWith(Config<JSConstants>.Current.JavascriptPrefix))
                {
                    action = Config<JSConstants>.Current.JavascriptPrefix + action;
                }
            }
        }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public string Style { get; set; }

        public string CssClass
        {
            get 
            {
                string cssClass;
                if(enabled)
                {
                    cssClass = EnableCssClass;
                }
                else
                {
                    cssClass = DisableCssClass;
                }

                return cssClass;
            }
       
        }

        public string EnableCssClass 
        {
            get
            {
                return enableCssClass;
            }
            set
            {
                enableCssClass = value;
            }
        } 

        public string DisableCssClass
        {
            get
            {
                return disableCssClass;
            }
            set
            {
                disableCssClass = value;
            }
        }

        public bool Enabled
        {
           get
           {
               return enabled;
           }
           set
           {
               enabled = value;
           }
        }

        /// <summary>
        /// Always false: this button never submits on the Enter key.
        /// </summary>
        public bool IsSubmitOnEnterKey
        {
            get
            {
                return false;
            }
        }

        #endregion
	}
}
