/*
 * Personal titles numbered one to five; zero names none.
 */
namespace Core.DBO.Static
{
    public enum Titles
    {
        Dr = 1,
        Mr = 2, 
        Mrs = 3,
        Miss = 4,
        Ms = 5
    }


}
