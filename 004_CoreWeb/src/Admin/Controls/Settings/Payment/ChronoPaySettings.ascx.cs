/*
 * Admin settings panel that holds string fields for a payment provider's URL, product ID and
 * product name inside a settings editor.
 */
namespace Core.Web.Admin.Controls.Settings.Payment
{
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    using Core.Web.Admin.Controls;
    using norteNia.DAL.BusinessObjects;
    using norteNia.Controls;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Controls.Settings;
    using Core.Web.Objects.Controls;

    public partial class ChronoPaySettings : BaseControl, IStatelessControl
    {
        #region Controls

        protected SettingsEditor SettingsEditorContainer;
        protected StringSetting ChronoPayPaymentUrl;
        protected StringSetting ChronoPayProductId;
        protected StringSetting ChronoPayProductName;

        #endregion

        #region Methods

        public void ForceDataBind()
        {
            // Rebinding is delegated to the settings editor, which holds the fields.
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
