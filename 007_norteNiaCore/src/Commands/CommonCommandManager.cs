/*
 * Non-generic command manager that queues any ICommand and adds no behaviour of its own.
 */
namespace norteNia.Core.Commands
{
    public class CommonCommandManager : CommandManager<ICommand>
    {
    }
}
