/*
 * Creates an entity URL builder and an entity URL parser on request.
 */
namespace norteNia.BLL.Web.UrlBuilding
{
    public interface IEntityUrlFactory
    {
        IEntityUrlBuilder CreateBuilder();
        IEntityUrlParser CreateParser();
    }
}
