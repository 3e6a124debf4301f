/*
 * Mailing periods numbered one to three; zero names none.
 */
namespace Core.DBO.Static
{
    public enum MailingPeriods
    {
        Monthly = 1,
        Weekly = 2,
        Daily = 3

    }


}
