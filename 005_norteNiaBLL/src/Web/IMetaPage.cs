/*
 * Lets a page expose its PageMetadata through a single read-only property.
 */
using norteNia.BLL.Common;

namespace norteNia.BLL.Web
{
    public interface IMetaPage
    {
        PageMetadata Metadata { get; }
    }
}
