/*
 * Email states numbered one to three; zero names none of them.
 */
namespace Core.DBO.Static
{
    public enum EmailStatuses
    {
        Created = 1,
        Sent = 2,
        SendingError = 3
    }
}
