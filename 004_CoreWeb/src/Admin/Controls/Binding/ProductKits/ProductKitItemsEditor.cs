/*
 * Edits the items of the product kit kept in the entity storage bean. Choosing a product in
 * ProductsLookup raises ProductSelectedHandler, which saves a new kit item for that product and
 * reloads the Items listing. The toolbar built in OnInit offers two buttons: one deletes the rows
 * selected in the listing, and the other is a client-side button that opens the lookup.
 */
using System;
using System.Web;

using Core.DBO.Entity.Categories;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Service.ProductKits;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;

using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Binding.ProductKits
{
    public class ProductKitItemsEditor : BaseControl
    {
        protected ProductKitItemListing Items;

        protected SimpleLookup ProductsLookup;

        protected HorizontalButtonsPanel Buttons;

        protected ProductKit CurrentProductKit
        {
            get
            {
                ProductKit value = null;

                // Yields null when no ProductKit bean is in storage, and the new item's Kit is
                // then null.
                var bean = Global.EntityStorage.GetBean<ProductKit>();
                if (bean != null)
                {
                    value = bean.CurrentItem;
                }

                return value;
            }
        }


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddActionButtons();

            // Subscribed in OnInit so that the handler is attached before postback events are
            // raised.
            ProductsLookup.SelectedItemChanged += ProductSelectedHandler;
        }

        protected void ProductSelectedHandler(object sender, EventArgs e)
        {
            var product = ProductsLookup.SelectedValue as Product;
            if (product != null)
            {
                // Title and price are copied from the product at the moment it is chosen, and
                // quantity starts at 1. The category is read from session; the as cast gives null
                // when the key is missing or holds something other than a Category.
                var item = new ProductKitItem
                               {
                                   Kit = CurrentProductKit,
                                   Product = product,
                                   Category = Session[Config<SessionKeys>.Current.SelectedProductKitCategory] as Category,
                                   Title = product.Title,
                                   Price = product.Price,
                                   Quantity = 1
                               };
                // The item is marked default exactly when the service returns false for this kit
                // and category.
                item.IsDefault = ProductKitItemService.Instance.IsDefaultItem(item.Kit, item.Category) == false;
                item.Save();

                // Reloads the listing so the new item appears in the same request.
                Items.RetrieveData();
            }
        }

        protected void AddActionButtons()
        {
            if (Buttons != null)
            {
                // The delete action works on the rows selected in the Items listing.
                var deleteAction = new DeleteSelectedItemsAction<ProductKitItem>(Items);
                var deleteButton = new ActionButton(deleteAction);
                Buttons.AddButton(deleteButton);

                IActionDescription assignToProductKitDescription = new ActionDescription
                                                                       {
                                                                           Title = Config<ActionsUI>.Current.NewActionTitle,
                                                                           EnabledTooltip = Config<ActionsUI>.Current.NewProductKitItemDescription
                                                                       };
                IAction openProductsSearch = new ClientSideAction
                                                 {
                                                     ActionDescription = assignToProductKitDescription
                                                 };

                var addNewButton = new ActionButton(openProductsSearch);

                // The click runs ProductsLookup.ShowHideReference in the browser instead of
                // posting back.
                addNewButton.OnClick = ProductsLookup.ShowHideReference;
                addNewButton.IsServerSide = false;
                Buttons.AddButton(addNewButton);                
            }
        }
    }
}
