/*
 * Renders one accordion item as an li whose class is ActiveCssClass when the item is active and
 * CssClass otherwise. Inside it are a title span and a content div into which the item's inner
 * control renders itself. Item must be set before RenderControl.
 */
using System.Web.UI;
using norteNia.Controls.Accordions;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;

namespace norteNia.Controls.Renderers
{
  public class AccordionItemLiRenderer:AbstractControlRenderer, IAccordionItemRenderer
  {
    private IAccordionItem item;
    public IAccordionItem Item
    {
      get { return item; }
      set {item = value; }
    }


    public override void RenderControl(HtmlTextWriter writer)
    {
        string itemCssClass = item.Active ? item.ActiveCssClass : item.CssClass;
        writer.AddAttribute ("class", itemCssClass);
        writer.RenderBeginTag ("li");

        writer.AddAttribute("class", AccordionConfig.Current.TitleCssClass);

        // TitleID and ContentID are the ids the accordion's startup script lists for each item.
        writer.AddAttribute ("id", item.TitleID);
        writer.RenderBeginTag ("span");
          // The title passes through FormatText with the default maximum word length before being
          // written.
          writer.Write(item.Title.FormatText(TextUtility.DefaultMaxWordLength));
        writer.RenderEndTag ();


        writer.AddAttribute ("class", item.ContentCssClass);
        writer.AddAttribute ("id", item.ContentID);


        writer.RenderBeginTag ("div");
            item.InnerContent.RenderControl(writer);
        writer.RenderEndTag ();

        writer.RenderEndTag();
    }



  }
}
