/*
 * Renders the error marker for a grid input. A valid input produces no output. An invalid one
 * produces an acronym element with the configured error class and the error message as its title.
 * The acronym wraps an image whose source is the application path joined to the configured error
 * image URI.
 */
namespace Core.Web.Objects.Controls.Renderers
{
    using System.Web.UI;
    using norteNia.BLL.Web;
    using norteNia.Controls.Collections.InputColumns;
    using norteNia.Controls.Inputs;
    using norteNia.Core.Config.Constants;
    using Core.Web.Constants;

    public class GridFieldViewRenderer : IFieldViewRenderer
    {
        #region IFieldViewRenderer Members

        public void RenderFieldView(HtmlTextWriter writer, IValidatorInput input)
        {
            if(!input.IsValid)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.GridFieldViewErrorCssClass);
                writer.AddAttribute(HtmlTextWriterAttribute.Title, input.ErrorMessage);
                writer.RenderBeginTag(HtmlTextWriterTag.Acronym);

                // Attributes queued before a RenderBeginTag go onto that tag, so these land on the
                // img and not on the acronym.
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, input.ErrorMessage);
                writer.AddAttribute(HtmlTextWriterAttribute.Src, BaseApplication.ApplicationPath + Config<Images>.Current.GridFieldViewErrorImageUri);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();

                writer.RenderEndTag();
            }
        }

        #endregion
    }
}
