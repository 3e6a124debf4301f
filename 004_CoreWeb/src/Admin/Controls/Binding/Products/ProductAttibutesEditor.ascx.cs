/*
 * Lets an editor attach attributes to a product by joining a product-attribute listing, an
 * attribute lookup popup and a button bar. During init it adds a delete button for the selected
 * rows and a client-side "new" button that shows or hides the lookup. It then subscribes to the
 * lookup's selection event, so each attribute picked in the popup is appended to the listing as a
 * new row.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Attributes;
    using Core.DBO.Entity.Products;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Actions;
    using Core.Web.Objects.Controls;
    using norteNia.BLL.Actions;
    using norteNia.Controls;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.Queries.Expressions;
    using System;
    using Attribute = Core.DBO.Entity.Attributes.Attribute;

    public class ProductAttibutesEditor : BaseControl {
        protected ProductAttributeListing ProductAttributes;
        protected SimpleLookup AttributesLookup;
        protected HorizontalButtonsPanel Buttons;

        /// <summary>
        /// Nothing is added when the page has no button panel. The second button never posts back:
        /// its click runs the lookup's show/hide script reference in the browser.
        /// </summary>
        protected void AddActionButtons() {
            if (Buttons != null) {
                ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<ProductAttribute>(ProductAttributes));
                Buttons.AddButton(deleteButton);
                IActionDescription description = new ActionDescription() {
                    Title = Config<ActionsUI>.Current.NewActionTitle,
                    EnabledTooltip = Config<ActionsUI>.Current.NewRelatedAttributeDescription
                };
                ActionButton button = new ActionButton(new ClientSideAction() {
                    ActionDescription = description
                });
                button.OnClick = AttributesLookup.ShowHideReference;
                button.IsServerSide = false;
                Buttons.AddButton(button);
            }
        }

        /// <summary>
        /// The lookup's SelectedValue is an untyped object, so anything that is not an Attribute,
        /// including null, is ignored and no row is added.
        /// </summary>
        protected void AttributeSelected(object sender, EventArgs e) {
            Attribute attribute = AttributesLookup.SelectedValue as Attribute;
            if (attribute != null) {
                ProductAttributes.AddRow(attribute);
            }
        }

        /// <summary>
        /// Buttons are built after the base initialisation. The handler is attached here so that
        /// every later change to the lookup's selection reaches AttributeSelected.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            AddActionButtons();
            AttributesLookup.SelectedItemChanged += AttributeSelected;
        }
    }
}
