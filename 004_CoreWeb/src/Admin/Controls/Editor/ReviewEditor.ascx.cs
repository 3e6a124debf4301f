/*
 * Edits a Review. The product box autocompletes from ProductService, which is registered on init
 * under the box's service key. Before data binding, the author is HTML-encoded into its box, the
 * creation date is formatted, and the stored HTML text is turned into textarea form. On save the
 * text goes back to HTML. A new review is also stamped with the current user's account ID, the
 * Administrator owning that account and the current time.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using norteNia.BLL.Security;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Products;

namespace Core.Web.Admin.Controls.Editor
{
    public class ReviewEditor : Core.Web.Objects.Controls.BeanEditorControl<Review>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView CustomerProfileFieldView;
        protected Core.Web.Objects.Controls.TextBox Author;
        protected Core.Web.Objects.Controls.FieldView CreationDateFieldView;
        protected Core.Web.Objects.Controls.TextBox CreationDate;
        protected Core.Web.Objects.Controls.FieldView ProductFieldView;
        protected Lookup ProductLookup;
        protected Core.Web.Objects.Controls.AutoCompleteTextBox ProductField;
        protected Core.Web.Objects.Controls.FieldView TextFieldView;
        protected Core.Web.Objects.Controls.TextBox Text;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ApplicationInstance.AutoCompleteProvider.RegisterService(ProductField.ServiceKey, ProductService.Instance);
            // The product field view shows the autocomplete box as its input.
            ProductFieldView.InputToDisplay = ProductField;
        }

        protected override void OnDataBinding(EventArgs e)
        {
            // The boxes are filled from the entity before the base binding runs.
            InitControls();
            base.OnDataBinding(e);
        }

        protected override void SetExtendedValues()
        {
            // Only new reviews get the author stamp. Editing an existing review keeps its account,
            // administrator and creation date.
            if (Entity.IsNew)
            {
                ISystemUser user = SecurityController.CurrentUser;
                Entity.AccountID = user.AccountID;
                Entity.Administrator =
                    Factory<Administrator>.Current.GetUniqueResult(Expression.Equal("Account.AccountID", user.AccountID));
                Entity.CreationDate = DateTimeUtility.Now;
            }
            // Runs on every save, new or existing. It pairs with the HtmlToTextArea call in
            // InitControls.
            Entity.Text = TextUtility.TextAreaToHtml(Entity.Text);
        }

        private void InitControls()
        {
            Author.Text = HttpUtility.HtmlEncode(Entity.Author);
            CreationDate.Text = FormatProvider.FormatObject(Entity.CreationDate);
            Text.Text = TextUtility.HtmlToTextArea(Entity.Text);
        }
    }
}
