/*
 * Wraps an event handler and its arguments as a command, so a notification can be queued among
 * other commands. Execute calls the handler when one is set and reports success either way. Undo
 * does nothing, so rolling back past this command does not retract the notification.
 */
using System;
using norteNia.Core.EventArguments;

namespace norteNia.Core.Commands
{
    public class AfterActionEventCommand<T> : Command
    {
        private readonly EventHandler<EventArgs<T>> handler;
        private readonly EventArgs<T> args;

        public EventHandler<EventArgs<T>> Handler
        {
            get { return handler; }
        }

        public EventArgs<T> Args
        {
            get { return args; }
        }

        public AfterActionEventCommand(EventHandler<EventArgs<T>> handler, EventArgs<T> args)
        {
            this.handler = handler;
            this.args = args;
        }

        public override CommandResultInfo Execute()
        {
            if (handler != null)
                handler(this, args);

            return new CommandResultInfo(CommandResults.Success);
        }

        public override void Undo()
        {
        }
    }
}
