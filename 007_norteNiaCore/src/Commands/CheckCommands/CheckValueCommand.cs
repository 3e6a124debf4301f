/*
 * Runs a value check as a queued command. Execute passes the stored name/value collection to the
 * checker and returns its result unchanged, so a failed check stops a command manager's queue.
 * Undo does nothing because a check changes no state.
 */
using System.Collections.Specialized;

namespace norteNia.Core.Commands.CheckCommands
{
    public class CheckValueCommand : Command
    {
        private readonly NameValueCollection values;
        private readonly IValueChecker checker;

        public NameValueCollection Values
        {
            get { return values; }
        }

        public IValueChecker Checker
        {
            get { return checker; }
        }

        public CheckValueCommand(NameValueCollection values, IValueChecker checker)
        {
            this.values = values;
            this.checker = checker;
        }

        public override CommandResultInfo Execute()
        {
            return checker.Check(values);
        }

        public override void Undo()
        {
        }
    }
}
