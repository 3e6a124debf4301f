/*
 * Admin editor page for an AdvertisementSource that reports AdvertisementSourceManagement as its
 * module. It wires AdvertisementSourceEditor into CoreEditorPage and takes every other step from
 * the base editor flow.
 */
using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Customers;
using norteNia.BLL.Web;

namespace Core.Web.Admin.Pages.AdvertisementSourcePages
{
    public class AdvertisementSourceEditorPage : CoreEditorPage<AdvertisementSource>
    {
        protected UpdatePanel AdvertisementSourceEditorUpdatePanel;
        protected HelpButton HelpButton;
        protected AdvertisementSourceTabItem DetailsTab;
        protected AdvertisementSourceEditor AdvertisementSourceEditor;

        protected override IEditablePlaceHolder<AdvertisementSource> Editor
        {
            get { return AdvertisementSourceEditor; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdvertisementSourceManagement;
            }
        }

        /// <summary>
        /// base.OnInit runs first, which also adds the viewer button and applies any active tab
        /// named in the redirection parameters. The details tab title from
        /// AdvertisementSourceConfig is set after that.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            DetailsTab.Title = Config<AdvertisementSourceConfig>.Current.DetailsTabTitle;
        }        
    }
}
