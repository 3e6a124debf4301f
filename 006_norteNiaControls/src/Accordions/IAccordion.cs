/*
 * Contract for an accordion: its item list, the active item by reference or nullable index, and
 * hidden-field identifiers.
 */
using System.Collections.Generic;

namespace norteNia.Controls.Accordions
{
    public interface IAccordion
    {
        List<AccordionItem> Items { get; set; }

        AccordionItem ActiveItem { get; set; }

        int? ActiveItemIndex { get; set; }

        string ActiveItemIndexHiddenFieldID { get; }

        string ActiveItemIndexHiddenFieldName { get; }
    }
}
