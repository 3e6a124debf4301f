/*
 * Unit categories numbered one to four; zero names none.
 */
namespace Core.DBO.Static
{
    public enum UnitTypes
    {
        Weight = 1,
        Dimensions = 2,
        Volume = 3,
        Currency = 4
    }
}
