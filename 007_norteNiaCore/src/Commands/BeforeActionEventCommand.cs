/*
 * Turns a before-action event into a command that can stop the rest of a queue. The handler
 * cancels by setting RollBack on the shared arguments. Execute then returns an Error result, which
 * a command manager treats as a failure.
 */
using System;
using norteNia.Core.EventArguments;

namespace norteNia.Core.Commands
{
    public class BeforeActionEventCommand<T> : Command
    {
        private readonly EventHandler<CommandEventArgs<T>> handler;
        private readonly CommandEventArgs<T> args;

        public EventHandler<CommandEventArgs<T>> Handler
        {
            get { return handler; }
        }

        public CommandEventArgs<T> Args
        {
            get { return args; }
        }

        public BeforeActionEventCommand(EventHandler<CommandEventArgs<T>> handler, CommandEventArgs<T> args)
        {
            this.handler = handler;
            this.args = args;
        }

        public override CommandResultInfo Execute()
        {
            if (handler != null)
            {
                // RollBack is cleared first, so a flag left from an earlier run with the same args
                // object cannot cancel this one.
                args.RollBack = false;
                handler(this, args);

                if (args.RollBack)
                    return new CommandResultInfo(CommandResults.Error, "Command has been cancelled.");
            }

            return new CommandResultInfo(CommandResults.Success);
        }

        public override void Undo()
        {
        }
    }
}
