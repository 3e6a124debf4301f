/*
 * Holds a list of filter controls and the control they filter, plus read-only search and clear
 * references.
 */
using norteNia.Controls.Collections;
using System.Collections.Generic;

namespace norteNia.Controls.Filters
{
    public interface IFiltersArea
    {
        List<IFilterControl> Filters { get; set; }

        string SearchReference { get; }

        string ClearReference { get; }

        IFilterable FilteredControl { get; set; }
    }
}
