namespace Core.Web.Controls.Layout
{
    using System.Web.UI.WebControls;

    using Constants.UI;
    using norteNia.BLL.Utilities;
    using norteNia.Core.Config.Constants;
    using Objects.Controls;
    using Objects.Shopping;
    using Objects.Utility;

    /// <summary>
    /// Provides a control to display information about current count and total value of items in the basket.
    /// </summary>
    public partial class BasketView : FrontControl
    {
        /// <summary>
        /// The basket URL.
        /// </summary>
        private string basketUrl;

        #region Auto-generated fields
        /// <summary>
        /// The basket contents.
        /// </summary>
        protected Literal BasketContents;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the basket URL.
        /// </summary>
        /// <value>The basket URL.</value>
        public string BasketUrl
        {
            get
            {
                // Worked out once per control instance and then reused.
                if (string.IsNullOrEmpty(basketUrl))
                {
                    // On the basket page itself the current URL is kept as is.
                    if (RequestParamParser.IsCurrent(UrlBuilder.BasketUrl))
                    {
                        basketUrl = Request.Url.ToString();
                    }
                    else
                    {
                        basketUrl = UrlBuilder.GetBasketUrl(Request.Url);
                    }
                }

                return basketUrl;
            }
        }
        #endregion

        #region Control Flow
        /// <summary>
        /// The event handler for the PreRender event. Is used to setup the actual values into control.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            // Zero or a negative count shows the empty message and no link.
            if (BasketStorage.Instance.TotalItemsQuantity <= 0)
            {
                BasketContents.Text = Config<UI>.Current.EmptyBasketMessage;
                return;
            }

            // A single item uses its own template, which gets only the URL as {0}.
            if (BasketStorage.Instance.TotalItemsQuantity == 1)
            {
                BasketContents.Text = string.Format(Config<UI>.Current.OneItemInBasketTemplate, this.BasketUrl);
                return;
            }

            // For two or more items the template gets the quantity as {0} and the URL as {1}.
            BasketContents.Text = string.Format(
                Config<UI>.Current.BasketContentsTemplate,
                BasketStorage.Instance.TotalItemsQuantity,
                this.BasketUrl);
        }
        #endregion
    }
}
