/*
 * Lists the three join kinds: inner, left and right.
 */
namespace norteNia.DAL.Enums
{
    public enum JoinTypes
    {
        InnerJoin,  
        LeftJoin,  
        RightJoin,  
    }
}
