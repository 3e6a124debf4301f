using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.EntityUrls
{
    /// <summary>
    /// Pairs the directory-style builder with its matching parser, as AspxUrlFactory does for the
    /// web-form addresses.
    /// </summary>
    public class DirectoryUrlFactory : AbstractEntityUrlFactory
    {
        protected override IEntityUrlBuilder CreateBuilderInstance()
        {
            return new DirectoryEntityUrlBuilder();
        }

        protected override IEntityUrlParser CreateParserInstance()
        {
            return new DirectoryEntityUrlParser();
        }
    }
}
