/*
 * Maps one row of StockPeriods to an ID, a display name and an optional sort position. The table
 * attribute sets IsDebugable = false, and ToString gives the name so that a period shows as its
 * text.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Entity.Products
{
    /// <summary>
    /// Time in which an out-of-stock product is back in stock (e.g. "2 weeks"); lists show the
    /// periods by OrderNumber.
    /// </summary>
    [Table("StockPeriods", EntityTitle = "Stock Period", IsDebugable = false)]
    public class StockPeriod : DBBusinessObject<StockPeriod>
    {
        private int? stockPeriodID;
        private string name;
        /// <summary>
        /// Nullable, so a period may have no sort position.
        /// </summary>
        private int? orderNumber;

        [DisplayName("Stock Period ID")]
        [Column]
        [PrimaryKey]
        public int? StockPeriodID
        {
            get { return stockPeriodID; }
            set { stockPeriodID = value; }
        }

        [DisplayName("Name")]
        [Column]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DisplayName("Order Number")]
        [Column]
        public int? OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public override string ToString()
        {
            // Gives null while Name is unset.
            return Name;
        }
    }
}
