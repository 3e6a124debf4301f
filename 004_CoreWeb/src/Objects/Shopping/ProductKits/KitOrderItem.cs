/*
 * Represents a kit (one product built from chosen parts) as an order line; its title, price and
 * VAT flag come from the kit, and its parts are the sub-items. Save writes it in stages: first the
 * order line record, then one part record per assembly item linked to that line, then any change
 * in quantity. Any stage can fail, so the class keeps the line record, the part records already
 * created and a flag saying whether all parts are stored. A later Save then resumes where the last
 * one stopped instead of creating duplicates.
 */
using System.Collections;
using System.Collections.Generic;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Orders;
using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Shopping.ProductKits
{
    public class KitOrderItem : IOrderItem
    {
        /// <summary>
        /// The chosen kit and its selected parts; descriptive values and the price are read from it
        /// on every access and copied into records only when they are saved.
        /// </summary>
        private readonly KitAssembly assembly;
        /// <summary>
        /// Stays null until a Save stores it; after that Save stores any remaining parts and
        /// updates the quantity.
        /// </summary>
        private PaymentOrderItem orderItem;

        /// <summary>
        /// Set only after SaveAssemblyItems has gone through every assembly item without a failure;
        /// while it is false, Save retries the parts before it looks at the quantity.
        /// </summary>
        private bool assemblyItemsSaved;

        private int quantity = 1;
        /// <summary>
        /// Part records in the order they were created, including one whose save failed; that one
        /// stays at the end so the next attempt saves it again instead of building it anew.
        /// </summary>
        private readonly List<ProductKitAssemblyItem> assemblyItems = new List<ProductKitAssemblyItem>();

        public KitOrderItem(KitAssembly assembly, int quantity)
        {
            this.assembly = assembly;
            this.quantity = quantity;
        }

        #region IOrderItem Members
        public int ID
        {
            get
            {
                int id = 0;
                // Zero means no order line record exists yet, or the record has not been given an
                // identifier.
                if (orderItem != null && orderItem.PaymentOrderItemID != null)
                {
                    id = orderItem.PaymentOrderItemID.Value;
                }
                return id;
            }
            set
            {
                // Before the first Save there is no record to hold the value, so the assignment is
                // dropped.
                if (orderItem != null)
                {
                    orderItem.PaymentOrderItemID = value;
                }
            }
        }

        public string EntityTitle
        {
            get { return Title; }
        }

        public int? ProductID
        {
            get { return assembly.Kit.ProductID; }
        }

        public string Reference
        {
            get { return assembly.Kit.Reference; }
        }

        public string Title
        {
            get { return assembly.Kit.Title; }
        }

        public string Description
        {
            get { return assembly.Kit.Description; }
        }

        public decimal Price
        {
            get
            {
                return assembly.Price;
            }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public decimal SubTotal
        {
            // For example, an assembly price of 12.50 with quantity 3 gives 37.50.
            get { return Price*Quantity; }
        }

        public decimal DiscountAmount
        {
            // Kits carry no discount: the getter always returns 0 and the setter discards what it
            // is given.
            get { return 0; }
            set {  }
        }

        public bool IncludeVAT
        {
            get
            {
                bool include = false;
                // A kit whose VAT flag is unset counts as excluding VAT.
                if (assembly.Kit.IncludeVAT != null)
                {
                    include = assembly.Kit.IncludeVAT.Value;
                }
                return include;
            }
        }

        public bool IsDigital
        {
            get
            {
                // Starts as true, so a kit with no parts counts as digital; the first non-digital
                // part makes the whole kit non-digital.
                bool isDigital = true;
                foreach (var subItem in SubItems)
                {
                    if (!subItem.IsDigital)
                    {
                        isDigital = false;
                        break;
                    }
                }
                return isDigital;
            }
        }

        public bool IsComplex
        {
            get { return true; }
        }

        public IList<IOrderItem> SubItems
        {
            get
            {
                // Builds a new list on each read by casting each assembly item to IOrderItem, so
                // changes to the returned list do not reach the assembly.
                return assembly.Items.ConvertAll(x => (IOrderItem)x);
            }
        }

        public CommandResultInfo Save(IOrder order)
        {
            // First save, or a retry after creating the line record failed: create the order line,
            // then its parts.
            if (orderItem == null)
            {
                return SaveNewOrderItem(order);
            }
            // The line exists but an earlier part save failed, so the remaining parts are stored
            // before the quantity is compared.
            if (!assemblyItemsSaved)
            {
                CommandResultInfo partsResult = SaveAssemblyItems();
                if (!partsResult.IsSuccess)
                {
                    return partsResult;
                }
            }
            // The quantity is compared with the stored record; when nothing has changed, no write
            // happens and a new default result is returned.
            if (orderItem.Quantity != Quantity)
            {
                return UpdateQuantity();
            }
            return new CommandResultInfo();
        }

        private CommandResultInfo SaveNewOrderItem(IOrder order)
        {
            orderItem = new PaymentOrderItem();
            orderItem.Product = assembly.Kit.Product;
            orderItem.Reference = Reference;
            orderItem.Title = Title;
            orderItem.Description = Description;
            orderItem.Price = Price;
            orderItem.Quantity = Quantity;
            orderItem.IsDigital = IsDigital;
            orderItem.IncludeVAT = IncludeVAT;
            // The order is cast with as, so an IOrder that is not a PaymentOrder leaves the line
            // without a parent order.
            orderItem.PaymentOrder = order as PaymentOrder;
            orderItem.IsComplex = IsComplex;
            CommandResultInfo result = orderItem.Save();
            if (!result.IsSuccess)
            {
                // Dropping the unsaved record makes the next Save start from scratch instead of
                // updating a record that never reached storage.
                orderItem = null;
                return result;
            }
            // Parts are saved only after the line, because each part points at the saved line
            // through its PaymentOrderItem.
            return SaveAssemblyItems();            
        }

        private CommandResultInfo UpdateQuantity()
        {
            // Every created part is saved again before the new quantity is written. The first
            // failure stops the update and leaves the stored quantity unchanged, so the next Save
            // tries again.
            foreach (var assemblyItem in assemblyItems)
            {
                CommandResultInfo result = assemblyItem.Save();
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            orderItem.Quantity = Quantity;
            return orderItem.Save();
        }

        private CommandResultInfo SaveAssemblyItems()
        {
            CommandResultInfo result = new CommandResultInfo();
            // Number of assembly items already turned into part records. For example, with three
            // parts where the second failed, the list holds two entries: the second is saved again
            // here, then the loop skips two items and builds only the third.
            int skip = assemblyItems.Count;
            if (skip > 0)
            {
                // The last kept part is the one whose save failed before.
                result = assemblyItems[skip - 1].Save();
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            foreach (var item in assembly.Items)
            {
                if (skip > 0)
                {
                    skip--;
                    continue;
                }
                // Each part takes its title, price and quantity from the selected kit option, and
                // its reference, description and flags from that option's product.
                var assemblyItem = new ProductKitAssemblyItem();
                assemblyItem.Product = item.SelectedProductKitItem.Product;
                assemblyItem.Reference = item.SelectedProductKitItem.Product.Reference;
                assemblyItem.Title = item.SelectedProductKitItem.Title;
                assemblyItem.Description = item.SelectedProductKitItem.Product.Description;
                assemblyItem.Price = item.SelectedProductKitItem.Price;
                assemblyItem.Quantity = item.SelectedProductKitItem.Quantity;
                assemblyItem.IsDigital = item.SelectedProductKitItem.Product.IsDigital;
                assemblyItem.IncludeVAT = item.SelectedProductKitItem.Product.IncludeVAT;
                assemblyItem.PaymentOrderItem = orderItem;
                result = assemblyItem.Save();
                // Added before the result is checked, so a failed part stays in the list as the
                // last entry, which the retry above relies on.
                assemblyItems.Add(assemblyItem);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            // Reached only when every part has saved, so later calls to Save go straight to the
            // quantity check.
            assemblyItemsSaved = true;
            return result;
        }
        #endregion
    }
}
