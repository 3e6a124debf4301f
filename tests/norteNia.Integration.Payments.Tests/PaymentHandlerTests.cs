/*
 * Tests PaymentHandler's registry of check commands, keyed by payment method name, using
 * OrderlessCheckCommand, whose GetOrder always returns null and which has no checkers.
 * GetCheckCommand returns a new instance from CreateInstance on every call rather than the
 * registered prototype, and returns null for an unregistered name. An order that cannot be found
 * ends as an Error result from both Check and Execute, not as an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.Core.Commands.CheckCommands;
using Xunit;

namespace norteNia.Integration.Payments.Tests
{
    public class PaymentHandlerTests
    {
        private class OrderlessCheckCommand : CheckPaymentCommand
        {
            /// <summary>
            /// GetCheckCommand hands out what this returns, so it must be a new object each time;
            /// the NotSame assertions depend on it.
            /// </summary>
            public override CheckPaymentCommand CreateInstance()
            {
                return new OrderlessCheckCommand();
            }

            public override string PaymentMethod
            {
                get { return "Orderless"; }
            }

            public override IOrder GetOrder(HttpContext context)
            {
                return null;
            }

            public override List<IValueChecker> BuildCheckers()
            {
                return new List<IValueChecker>();
            }
        }

        [Fact]
        public void CheckCommand_IsAFreshCopyOfTheRegisteredOne_AndRefusesAnUnknownOrder()
        {
            var prototype = new OrderlessCheckCommand();
            // Registration goes through static methods, so the entry outlives this test unless it
            // is removed as it is at the end.
            PaymentHandler.RegisterCheckPaymentCommand("Orderless", prototype);

            CheckPaymentCommand command = PaymentHandler.GetCheckCommand("Orderless");
            Assert.NotNull(command);
            Assert.NotSame(prototype, command);
            Assert.NotSame(command, PaymentHandler.GetCheckCommand("Orderless"));
            Assert.Null(PaymentHandler.GetCheckCommand("Unknown"));

            // A notice whose order cannot be found is an error result, not an exception.
            CommandResultInfo result = command.Check();
            Assert.Equal(CommandResults.Error, result.Result);
            Assert.False(result.IsSuccess);

            PaymentHandler.UnregisterCheckPaymentCommand("Orderless");
            Assert.Null(PaymentHandler.GetCheckCommand("Orderless"));
        }

        [Fact]
        public void ExecutingTheCheckForAnUnknownOrderGivesAnErrorResult()
        {
            CheckPaymentCommand command = new OrderlessCheckCommand();
            // Gives Execute a request context, with a response that writes to TextWriter.Null.
            command.Context = new HttpContext(new HttpRequest("", "http://localhost/notify.aspx", ""), new HttpResponse(TextWriter.Null));
            bool? completedWithSuccess = null;
            // Records the success flag the Complete event reports. The assertion expects false, so
            // Complete is raised even when the check fails.
            command.Complete += (sender, e) => completedWithSuccess = e.IsSuccess;

            CommandResultInfo result = command.Execute();

            Assert.Equal(CommandResults.Error, result.Result);
            Assert.Equal(false, completedWithSuccess);
        }
    }
}
