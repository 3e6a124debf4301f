using norteNia.Controls.Renderers;

namespace norteNia.BLL.Controls.Renderers
{
    /// <summary>
    /// Provides methods for PostcodeLookup rendering.
    /// </summary>
    public interface IPostcodeLookupRenderer
    {
        /// <summary>
        /// The postcode lookup control being rendered.
        /// </summary>
        PostcodeLookup Postcode { get; set; }
    }

}
