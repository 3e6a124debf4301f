/*
 * Order notification kinds numbered one to five; zero names none.
 */
namespace Core.DBO.Static
{
    public enum OrderNotificationTypes
    {
        OrderCreated = 1,
        OrderPending = 2,
        OrderDispatched = 3,
        OrderCanceled = 4,
        LinksResent = 5
    }
}
