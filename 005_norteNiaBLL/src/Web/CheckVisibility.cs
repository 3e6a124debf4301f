/*
 * Parameterless predicate, used as CollectionActionRelation.CheckHandler, that returns a
 * visibility decision.
 */
namespace norteNia.BLL.Web
{
    public delegate bool CheckVisibility();
}
