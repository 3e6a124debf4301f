/*
 * A single quick link whose visibility depends on the current user's permission level for the
 * Module property. Url and Text start as empty strings.
 */
using System;
using norteNia.BLL.Security;
using Core.DBO.Static;
using norteNia.Controls;

namespace Core.Web.Admin.PageElements
{
    public class QuickLinksItem : BaseControl
    {
        private string url = string.Empty;
        private string text = string.Empty;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private Modules module;

        public Modules Module
        {
            get { return module; }
            set { module = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            bool visible = false;
            if (SecurityController.CurrentUser != null)
            {
                // Module must be set before Init, for example declaratively. The cast permission
                // value must exceed 2 for the link to show. With no logged-in user, visible stays
                // false.
                visible = (int)SecurityController.GetPermissionsForPage(SecurityController.CurrentUser.AccountID, SecurityController.CurrentUser.AccountTypeID, (int)Module) > 2;
            }

            Visible = visible;
        }
    }
}
