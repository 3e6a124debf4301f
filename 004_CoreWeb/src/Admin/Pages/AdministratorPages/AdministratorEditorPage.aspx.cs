/*
 * Admin editor page for an Administrator, with a details tab and a permissions tab. The tab titles
 * come from AdministratorConfig during Init, and the permissions editor is refreshed whenever its
 * tab is activated. On pages of type New, Init also enforces a cap on how many administrator-level
 * accounts may exist. It throws before the editor is used when the stored count has already
 * reached that cap.
 */
using System;
using Core.DBO.Config.Security;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Binding.Administrator;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using norteNia.BLL;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Tabs;
using norteNia.Core.EventArguments;
using norteNia.BLL.Web;
using norteNia.Core.Logging;
using norteNia.BLL.Security.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin.Pages.AdministratorPages
{
    public class AdministratorEditorPage : CoreEditorPage<Administrator>
    {
        protected UpdatePanel AdministratorEditorUpdatePanel;
        protected HelpButton HelpButton;
        protected AdministratorTabItem DetailsTab;
        protected AdministratorEditor AdministratorEditor;
        protected AdministratorTabItem PermissionsTab;
        protected AdministratorPermissionsEditor AdministratorPermissionsEditor;

        protected override IEditablePlaceHolder<Administrator> Editor
        {
            get { return AdministratorEditor; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdministratorManagement;
            }
        }

        /// <summary>
        /// Handler with an ITabItem event payload, public so it can be attached to the tab
        /// activation event. It reloads the permissions editor each time the tab is activated.
        /// </summary>
        public void PermissionsTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            AdministratorPermissionsEditor.Refresh();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            DetailsTab.Title = Config<AdministratorConfig>.Current.DetailsTabTitle;
            PermissionsTab.Title = Config<AdministratorConfig>.Current.PermissionsTabTitle;

            if (PageType.New.Equals(UrlContext.PageType))
            {
                // The cap is stored encrypted in configuration and is decrypted here on every New
                // request.
                string administratorSecretString = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.AdministratorSecret);

                int administratorsCount;
                // TryParse sets administratorsCount to 0 when the decrypted text is not a valid
                // integer, and the comparison below then rejects every new administrator.
                int.TryParse(administratorSecretString, out administratorsCount);

                // Only accounts whose authority level is Administrator are counted, so other
                // account types do not use up the cap.
                int administratorsCountInTheStorage = Factory<Administrator>.Current.GetCount(Expression.Equal("Account.AccountType.AuthorityLevel.AuthorityLevelID",
                    (int)AuthorityLevels.Administrator));

                // Reaching the cap blocks creation. With a cap of 3 and 3 stored administrators, 3
                // >= 3 and the exception is thrown; with 2 stored, the page opens normally.
                if (administratorsCountInTheStorage >= administratorsCount)
                {
                    throw new CustomException(string.Format("You can not create more administrators in limited version (limit - {0}).", administratorsCount));
                }
            }
        }        
    }
}
