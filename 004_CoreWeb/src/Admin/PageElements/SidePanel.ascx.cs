/*
 * Side panel of the admin pages: an accordion with calendar and notes items, plus an IsExpanded
 * flag and a language code read by the markup. OnInit re-assigns the accordion items and sets the
 * two item titles from the UI config.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using norteNia.Controls;
using norteNia.Controls.Accordions;
using norteNia.BLL.Ajax;
using Core.DBO.Entity;
using Core.DBO.Static;
using Core.Web.Constants.UI;

namespace Core.Web.Admin.PageElements
{
	public partial class SidePanel : UserControl
	{
        private bool isExpanded = true;
		private const string defaultLanguage = "en";

        #region Properties

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
            }
        }

        /// <summary>
        /// Two-letter code of the current UI culture, or empty for English; a German UI culture
        /// gives "de", an English one gives "".
        /// </summary>
        protected string Language
        {
            get
            {
                var language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                if(defaultLanguage.Equals(language))
                {
                    language = String.Empty;
                }

                return language;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The markup fills Items through its getter, which leaves the items out of the control
            // tree, so they would render without their titles and contents; the setter adds them.
            Accordion.Items = Accordion.Items;
            CalendarItem.Title = Config<Core.Web.Constants.UI.UI>.Current.SidePanelCalendarTitle;
            NotesItem.Title = Config<Core.Web.Constants.UI.UI>.Current.SidePanelNotesTitle;
        }
	}
}
