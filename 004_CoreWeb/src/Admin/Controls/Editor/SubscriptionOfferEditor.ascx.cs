/*
 * Completes the product behind a new SubscriptionOffer when it is saved; existing offers keep
 * their product fields. The offer is linked to the subscription currently held in entity storage.
 * Its product is given the Subscription product type, a reference from the configured template
 * with the subscription and offer IDs, quantity 1, a constant stock level and an in-stock flag. A
 * lower-case URL slug is derived from the product title.
 */
using System;
using System.Text.RegularExpressions;
using Core.DBO.Config.Subscriptions;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Editor
{
    public class SubscriptionOfferEditor : Core.Web.Objects.Controls.BeanEditorControl<SubscriptionOffer>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected Core.Web.Objects.Controls.TextBox Title;
        protected Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected Core.Web.Objects.Controls.TextArea Description;
        protected Core.Web.Objects.Controls.FieldView LengthFieldView;
        protected Core.Web.Objects.Controls.TextBox Length;
        protected Core.Web.Objects.Controls.FieldView PriceFieldView;
        protected Core.Web.Objects.Controls.TextBox Price;

        protected override void SetExtendedValues()
        {
            if (Entity.IsNew)
            {
                // The parent subscription comes from the item currently held in entity storage,
                // not from a field on this form.
                Entity.Subscription = Global.EntityStorage.GetBean<Subscription>().CurrentItem;
                Entity.Product.ProductType = ProductTypeCollection.Instance[(int)ProductTypes.Subscription];
                Entity.Product.Reference = string.Format(Config<SubscriptionOfferConfig>.Current.ReferenceTemplate, Entity.Subscription.SubscriptionID, Entity.SubscriptionOfferID);
                Entity.Product.Quantity = 1;
                Entity.Product.ConstantStockLevel = true;
                Entity.Product.OutOfStock = false;

                // First " & " becomes "-and-". Then each run of characters other than word
                // characters and hyphens becomes a single "_", and the result is lower-cased. For
                // example "Gold & Silver Plan!" gives "Gold-and-Silver Plan!", then
                // "Gold-and-Silver_Plan_", then "gold-and-silver_plan_".
                Regex regex = new Regex("[^\\d\\w\\-_]+", RegexOptions.Compiled);
                Entity.Product.Url = regex.Replace(Entity.Product.Title.Replace(" & ", "-and-"), "_").ToLower();
            }
        }
    }
}
