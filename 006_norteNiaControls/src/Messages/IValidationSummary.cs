/*
 * Summary contract: header, CSS class and validation group settings, and a list of error messages.
 */
using System.Collections.Generic;

namespace norteNia.Controls.Messages
{
    public interface IValidationSummary
    {
        string HeaderText { get; set; }

        string CssClass { get; set; }

        string ValidationGroup { get; set; }

        IList<string> GetErrorMessages();
    }
}
