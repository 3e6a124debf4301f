/*
 * Creates one URL builder and one URL parser on first request through the subclass hooks and
 * caches each in a field, so later CreateBuilder or CreateParser calls on the same factory return
 * that same instance.
 */
using Core.Web.Objects.EntityTitles;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.EntityUrls
{
    public abstract class AbstractEntityUrlFactory : IEntityUrlFactory
    {
        private IEntityUrlBuilder urlBuilder;
        private IEntityUrlParser urlParser;
        
        protected abstract IEntityUrlBuilder CreateBuilderInstance();

        protected abstract IEntityUrlParser CreateParserInstance();
        
        public IEntityUrlBuilder CreateBuilder()
        {
            if (urlBuilder == null)
                urlBuilder = CreateBuilderInstance();
            return urlBuilder;
        }

        public IEntityUrlParser CreateParser()
        {
            if (urlParser == null)
                urlParser = CreateParserInstance();
            return urlParser;
        }
    }
}
