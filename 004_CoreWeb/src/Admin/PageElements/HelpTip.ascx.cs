/*
 * Picks one random help article of the DoYouKnow type and exposes its title and content to the
 * markup. When no such article exists, the control hides itself.
 */
using System;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.Controls;

using Core.DBO.Entity.Helps;
using Constants = Core.Web.Constants.Constants;

namespace Core.Web.Admin.PageElements
{
    public class HelpTip : System.Web.UI.UserControl
    {
        /// <summary>
        /// Defaults to an empty string so the markup never gets null when no article is found.
        /// </summary>
        private string helpArticleTitle = string.Empty;
        public string HelpArticleTitle
        {
            get
            {
                return helpArticleTitle;
            }
            set
            {
                helpArticleTitle = value;
            }
        }

        private string helpArticleContent = string.Empty;
        public string HelpArticleContent
        {
            get
            {
                return helpArticleContent;
            }
            set
            {
                helpArticleContent = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Filters on the article type id and orders randomly, so each load can show a
            // different article.
            var helpArticle = Factory<HelpArticle>.Current.GetUniqueResult(
                    Expression.Equal("HelpArticleType.HelpArticleTypeID", (int)Core.DBO.Static.HelpArticleTypes.DoYouKnow),
                    Order.Random()
                );

            if (helpArticle != null)
            {
                this.HelpArticleTitle = helpArticle.Title;
                this.HelpArticleContent = helpArticle.Content;
            }
            else
            {
                this.Visible = false;
            }
            // base.OnLoad runs last, so Load handlers already see the article values or the hidden
            // state.
            base.OnLoad(e);
        }
    }
}
