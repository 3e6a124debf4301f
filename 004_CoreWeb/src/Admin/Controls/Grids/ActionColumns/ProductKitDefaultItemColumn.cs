/*
 * Status column for a kit item's IsDefault flag. It renders with the set-default action template
 * and is toggled through BooleanStatusColumn.
 */
using Core.Web.Constants;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.ProductKits;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public class ProductKitDefaultItemColumn : BooleanStatusColumn<ProductKitItem>
    {
        public override string ActionTemplate
        {
            get { return Config<Actions>.Current.SetDefaultActionTemplate; }
        }

        public override string ActionPattern
        {
            get { return Config<Actions>.Current.SetDefaultActionPattern; }
        }

        protected override ProductKitItem GetItemByID(int? id)
        {
            // Loads the item by ID through the generic factory, both for clicks and for rendering
            // stored rows.
            return Factory<ProductKitItem>.Current.GetByID(id);
        }

        protected override bool IsChecked(ProductKitItem item)
        {
            return item.IsDefault;
        }

        protected override void UpdateItemState(ProductKitItem item, bool value)
        {
            item.IsDefault = value;
        }

        /// <summary>
        /// Saving uses ProductKitItemService.SetDefaultItem instead of the generic factory save, so
        /// a toggle goes through the kit service.
        /// </summary>
        protected override CommandResultInfo SaveItem(ProductKitItem item)
        {
            return ProductKitItemService.Instance.SetDefaultItem(item);
        }
    }
}
