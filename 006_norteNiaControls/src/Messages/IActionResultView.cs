/*
 * Lets a view be pointed at a settable action result source.
 */
using norteNia.Core;

namespace norteNia.Controls.Messages
{
    public interface IActionResultView
    {
        IActionResultSource ActionResultSource { get; set; }
    }
}
