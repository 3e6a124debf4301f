/*
 * Builds the admin main menu. Outside setup mode, OnInit fetches the grouped menu, binds it to the
 * repeater, and keeps it for MenuItems, which serializes it to JavaScript keyed by each item's
 * management section number. CurrentModuleID comes from an explicit value when one was set, or
 * else from the hosting page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls;
using norteNia.Core.Security;
using norteNia.Core.Config;

using Core.DBO.Service;
using Core.DBO.Static;
using Core.DBO.Entity.Security;

using Constants = Core.Web.Constants.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Web;
using Core.Web.Objects.Utility;

namespace Core.Web.Admin.PageElements
{
    public class MainMenu : CoreBaseControl, IMenu
    {
        /// <summary>
        /// Null in setup mode, because OnInit only fills it outside setup mode.
        /// </summary>
        private List<GroupMenuItem> menu;

        protected Repeater MenuItemsRepeater;
        protected HtmlInputHidden ChosenItemIndexControl;

        
        private int currentModuleID;
        private bool currentModuleIDSetExplicitly;

        /// <summary>
        /// An explicit value wins even when it is 0; otherwise the page's ModuleID is used, or 0
        /// when the page does not implement IModulePage.
        /// </summary>
        public int CurrentModuleID
        {
            get
            {
                if (currentModuleIDSetExplicitly)
                {
                    return currentModuleID;
                }
                var modulePage = this.Page as IModulePage;
                if (modulePage == null)
                {
                    return 0;
                }
                return modulePage.ModuleID;
            }
            set
            {
                currentModuleID = value;
                currentModuleIDSetExplicitly = true;
            }
        }

        public string MenuItems
        {
            get
            {
                var jsBuilder = new norteNia.Core.Utilities.JS.JavaScriptBuilder();
                // The key selector casts ManagementSection to int, so the JavaScript keys are
                // numbers.
                jsBuilder.Append(menu, menuItem => (int)menuItem.ManagementSection);

                return jsBuilder.ToJS();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Setup mode leaves the repeater unbound and the menu null.
            if (!Global.IsSetupMode)
            {
                menu = MenuAssistant.Instance.GetMenu();
                MenuItemsRepeater.DataSource = menu;
                MenuItemsRepeater.DataBind();
            }
        }


        protected string FrontEndTitle
        {
            get
            {
                // Indexes StaticCollection directly by the FrontEnd module id.
                var module = ModulesCollection.Instance.StaticCollection[(int)Modules.FrontEnd];
                return module.Title;
            }
        }
    }
}
