/*
 * Payment order states numbered one to four; zero names none.
 */
namespace Core.DBO.Static
{
    public enum PaymentOrderStatuses
    {
        Canceled = 1,
        Pending = 2,        
        Dispatched = 3,
        NotConfirmed = 4
    }
}
