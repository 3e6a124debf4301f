/*
 * Pairs the ASPX builder with the ASPX parser; the base factory creates each one on first request
 * and reuses it after that.
 */
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.EntityUrls
{
    public class AspxUrlFactory : AbstractEntityUrlFactory
    {
        protected override IEntityUrlBuilder CreateBuilderInstance()
        {
            return new AspxEntityUrlBuilder();
        }

        protected override IEntityUrlParser CreateParserInstance()
        {
            return new AspxEntityUrlParser();
        }
    }
}
