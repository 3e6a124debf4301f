/*
 * Rate update modes, Automatic 1 and Manual 2; zero names none.
 */
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public enum RateUpdateTypes
    {
        Automatic = 1,
        Manual = 2
    }
}
