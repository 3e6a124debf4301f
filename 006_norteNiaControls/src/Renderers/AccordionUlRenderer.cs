/*
 * Renders an accordion as a ul in which each item renders itself, followed by a hidden field
 * holding the active item index. Before the markup, it registers a startup script built from a
 * config pattern with the object name, a script array of every item's title and content ids, the
 * expanded-title class and the hidden field's id. Accordion must be set before RenderControl.
 */
using System;
using System.Web.UI;
using System.Text;
using norteNia.Controls.Accordions;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Renderers
{
  public class AccordionUlRenderer:AbstractControlRenderer, IAccordionRenderer
  {
    private Accordion accordion;
    public Accordion Accordion
    {
      get { return accordion; }
      set { accordion = value;}
    }

    /// <summary>
    /// Appended after every item description and then trimmed once from the end.
    /// </summary>
    private const string arrayDelimiter = ", ";
    public override void RenderControl(HtmlTextWriter writer)
    {
      // The script is registered before any markup is written; it is given the hidden field's id,
      // which is rendered last.
      RegisterStartUpScript();

      writer.AddAttribute ("class", accordion.CssClass );
      writer.RenderBeginTag ("ul");

      foreach (AccordionItem item in accordion.Items)
      {
          item.RenderControl(writer);
      }

      writer.RenderEndTag();

      RenderActiveItemIndexHiddenField(writer);
    }

    private void RegisterStartUpScript()
    {
        string script = AccordionConfig.Current.AccordionInitializationScriptPattern;
        string startUpScript = string.Format(script,
                                   AccordionInitializationObjectName,
                                   GetAccordionItemDescriptions(),
                                   AccordionConfig.Current.ExpandedTitleCssClass,
                                   accordion.ActiveItemIndexHiddenFieldID
                                  );

        accordion.ClientScriptManager.RegisterStartUpScript(AccordionInitializationScriptName, startUpScript);
    }


    private string GetAccordionItemDescriptions()
    {
        // Example: two items give "[ d1, d2 ]", where d1 and d2 come from
        // AccordionItemScriptPattern with each item's TitleID and ContentID. With no items the
        // result is "[  ]".
        StringBuilder result = new StringBuilder ("[ ");
        bool hasItems = false;
        foreach (IAccordionItem item in accordion.Items)
        {
            result.AppendFormat(AccordionConfig.Current.AccordionItemScriptPattern, item.TitleID, item.ContentID);
            result.Append(arrayDelimiter);
            hasItems = true;
        }
        if (hasItems)
        {
            // Removes only the final delimiter, which is why it runs only when at least one item
            // was appended.
            result.Remove(result.Length - arrayDelimiter.Length, arrayDelimiter.Length);
        }
        result.Append(" ]");
        return result.ToString();
    }

    /// <summary>
    /// Renders hidden field, containing the active item index of this Accordion
    /// </summary>
    /// <param name="writer"></param>
    private void RenderActiveItemIndexHiddenField(HtmlTextWriter writer)
    {
      writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
      writer.AddAttribute(HtmlTextWriterAttribute.Id, accordion.ActiveItemIndexHiddenFieldID);
      writer.AddAttribute(HtmlTextWriterAttribute.Name, accordion.ActiveItemIndexHiddenFieldName);
      // A null ActiveItemIndex is written as the config's not-chosen value.
      writer.AddAttribute(HtmlTextWriterAttribute.Value, ActiveItemIndex.ToString());
      writer.RenderBeginTag(HtmlTextWriterTag.Input);
      writer.RenderEndTag();
    }

    private string AccordionInitializationScriptName
    {
        // Includes the control's ClientID, so each accordion on a page registers its script under
        // its own name.
        get {return js.Initialization + accordion.ClientID + AccordionConfig.Current.AccordionInitializationScriptName;}
    }

    private string AccordionInitializationObjectName
    {
        // Also keyed by ClientID, giving each accordion its own script object.
        get { return js.Initialization + accordion.ClientID + AccordionConfig.Current.AccordionInitializationObjectSuffix; }
    }

    private int ActiveItemIndex
    {
      get
      {
        return (accordion.ActiveItemIndex == null) ? AccordionConfig.Current.ActiveItemNotChosenIndexValue : accordion.ActiveItemIndex.Value;
      }
    }
  }
}
