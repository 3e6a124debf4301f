/*
 * Lists the page's failed validators that have an error message and hides the message box when
 * there are none. It runs in PreRender, after postback handlers such as SettingsEditor's save have
 * called Validate.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.Controls;

namespace Core.Web.Admin.PageElements
{
	public partial class ValidationSummary : BaseControl
	{
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            var invalidValidators = new List<System.Web.UI.IValidator>();

            foreach(IValidator validator in Page.Validators)
            {
                // Failed validators with an empty message are left out, so a page whose only
                // failures have no text shows no box.
                if(!validator.IsValid && !string.IsNullOrEmpty(validator.ErrorMessage))
                {
                    invalidValidators.Add(validator);
                }
            }

            if(invalidValidators.Count > 0)
            {
                Messages.Visible = true;
                ErrorsList.DataSource = invalidValidators;
                ErrorsList.DataBind();
            }
            else
            {
                Messages.Visible = false;
            }
        
        }

	}
}
