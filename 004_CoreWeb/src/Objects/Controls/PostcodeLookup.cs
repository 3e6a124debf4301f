/*
 * Extends the library postcode lookup with an address service configured at construction. It uses
 * an admin renderer when Target is Admin and the base renderer otherwise, and creates its own
 * TextBox type.
 */
using System;
using norteNia.BLL.Controls;
using Core.DBO.Entity.Regions;
using norteNia.BLL.Address;
using norteNia.BLL.Web;
using norteNia.Controls.Inputs;
using norteNia.Controls.Interface;
using Core.Web.Objects.Controls.Renderers;
using Core.DBO.Service.Regions;
using norteNia.PostcodeAWIntegration;
using System.Web.UI.WebControls;
using norteNia.Controls.Renderers;
using Core.Web.Objects.Controls;

namespace Core.Web.Objects.Controls
{
    public class PostcodeLookup : norteNia.BLL.Controls.PostcodeLookup
    {
        private ControlTarget target;
        public ControlTarget Target
        {
            get { return target; }
            set { target = value; }
        }

        public override IControlRenderer DefaultRenderer
        {
            get
            {
                // Any Target other than Admin, including the unset default, falls through to the
                // base renderer.
                if (ControlTarget.Admin.Equals(Target))
                {
                    return new PostcodeLookupAdminRenderer();
                }

                return base.DefaultRenderer;
            }
        }
        
        public PostcodeLookup()
        {
            // Each instance builds its own PostcodeService and reads the account and license from
            // the custom configuration keys shown.
            PostcodeService ws = new PostcodeService();
            ws.PostCodeAnyWhereAccount = BaseApplication.Config.Custom["PostcodeanywereAccount"];
            ws.PostCodeAnyWhereLicense = BaseApplication.Config.Custom["PostcodeanywereLicense"];

            AddressService = ws;
        }

        protected override norteNia.Controls.Inputs.TextBox CreateTextBox()
        {
            // The TextBox returned here must derive from norteNia.Controls.Inputs.TextBox to
            // satisfy the return type.
            return new TextBox();
        }
    }
}
