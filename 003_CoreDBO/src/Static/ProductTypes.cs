/*
 * Product kinds numbered one to five; zero names none.
 */
namespace Core.DBO.Static
{
    public enum ProductTypes
    {
        Inventory = 1,
        Digital = 2,
        Kit = 3,
        GiftVoucher = 4,
        Subscription = 5
    }
}
