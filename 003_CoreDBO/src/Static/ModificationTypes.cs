/*
 * Kinds of change, numbered one to four; zero names none.
 */
namespace Core.DBO.Static
{
    public enum ModificationTypes
    {
        Creation = 1,
        Update = 2,
        Deletion = 3,
        FileUpload = 4
    }
}
