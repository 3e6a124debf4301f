/*
 * Checks an incoming payment notification against its order and reports the outcome. Execute takes
 * a fixed path: InitializeLogger gets the logger, resolves the order and logs a start line;
 * PrintDebugInformation dumps the posted form; Check runs the subclass's value checkers over that
 * form; LogResult records the outcome; Complete listeners are then told. Subclasses supply the
 * order lookup, the checkers, the method name and per-request instances. Context must be set
 * before Execute, because the order lookup and every form read go through it.
 */
namespace norteNia.Integration.Payments
{
    using System;
    using System.Web;
    using System.Text;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Core.Commands;
    using Core.Commands.CheckCommands;
    using BLL.Payment;
    using log4net;

    public abstract class CheckPaymentCommand : Command
    {
        private HttpContext context = null;
        private ILog logger = null;
        /// <summary>
        /// Caches the order once GetOrder finds one; see the Order getter.
        /// </summary>
        private IOrder order = null;
        private EventHandler<CheckPaymentEventArgs> complete;

        /// <summary>
        /// Placeholders are {0} order ID, {1} customer profile number and {2} payment method; the
        /// error template adds {3} for the failure reason.
        /// </summary>
        private string startMessageTemplate = "Payment checking (OrderID - {0}, Profile Number - {1}, Payment Method - {2}).";
        private string successResultMessageTemplate = "Payment checking has been finished successfully (OrderID - {0}, Profile Number - {1}, Payment Method - {2}).";
        private string errorResultMessageTemplate = "Payment checking has been failed (OrderID - {0}, Profile Number - {1}, Payment Method - {2}, Reason - {3}).";


        /// <summary>
        /// PaymentHandler calls this on the registered command for each request and runs the
        /// instance it gets back.
        /// </summary>
        public abstract CheckPaymentCommand CreateInstance();

        public abstract string PaymentMethod{ get; }
        public abstract IOrder GetOrder(HttpContext context);
        public abstract List<IValueChecker> BuildCheckers();

        public HttpContext Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        public virtual ILog Logger
        {
            get { return this.logger; }
            set { this.logger = value; }
        }

        public virtual IOrder Order
        {
            get
            {
                if (this.order == null)
                {
                    // A null result is not cached, so while no order is found, GetOrder is called
                    // again on every access. InitializeLogger, Check and LogResult each read Order
                    // during one Execute.
                    this.order = GetOrder(this.Context);
                }

                return this.order;
            }
        }

        public virtual string StartMessageTemplate
        {
            get { return this.startMessageTemplate; }
            set { this.startMessageTemplate = value; }
        }

        public virtual string SuccessResultMessageTemplate
        {
            get { return this.successResultMessageTemplate; }
            set { this.successResultMessageTemplate = value; }
        }

        public virtual string ErrorResultMessageTemplate
        {
            get { return this.errorResultMessageTemplate; }
            set { this.errorResultMessageTemplate = value; }
        }
        

        /// <summary>
        /// When an Order is found, Order.Customer must be non-null, because the start message reads
        /// the profile number.
        /// </summary>
        protected virtual void InitializeLogger()
        {
            // Logger stays null until this runs, and PrintDebugInformation and LogResult write to
            // it, so this must come first in Execute.
            Logger = LogManager.GetLogger("Payment");
            IOrder currentOrder = Order;

            if (currentOrder != null)
            {
                Logger.Info(String.Format(StartMessageTemplate, 
                                          currentOrder.OrderID,
                                          currentOrder.Customer.ProfileNumber,
                                          PaymentMethod));
            }
        }

        protected virtual void PrintDebugInformation()
        {
            StringBuilder debugInformation = new StringBuilder();
            debugInformation.AppendLine("Form:");
            
            string FormValue;

            // Pairs with an empty key or a null value are skipped. For example, a post of
            // txn_id=5&invoice=7 logs "Form:", then "txn_id = 5", then "invoice = 7".
            foreach (string FormKey in this.Context.Request.Form.AllKeys)
            {
                if (!String.IsNullOrEmpty(FormKey))
                {
                    FormValue = this.Context.Request.Form[FormKey];

                    if (FormValue != null)
                    {
                        debugInformation.AppendLine(String.Format("{0} = {1}", FormKey, FormValue));
                    }
                }
            }

            Logger.Debug(debugInformation.ToString());
        }

        protected virtual void LogResult(CommandResultInfo result)
        {
            if (result.IsSuccess)
            {
                Logger.Info(String.Format(SuccessResultMessageTemplate,
                                          Order.OrderID,
                                          Order.Customer.ProfileNumber,
                                          PaymentMethod));
            }
            else
            {
                // If no order was found, null is passed for the ID and profile number, and
                // String.Format writes nothing in their place. The reason still appears as {3}.
                IOrder currentOrder = Order;

                Logger.Info(String.Format(ErrorResultMessageTemplate,
                                          currentOrder != null ? (object)currentOrder.OrderID : null,
                                          currentOrder != null ? (object)currentOrder.Customer.ProfileNumber : null,
                                          PaymentMethod,
                                          result.Description));
            }
        }

        public override CommandResultInfo Execute()
        {
            InitializeLogger();
            PrintDebugInformation();
            
            // Logging the result and raising Complete both wait for Check, so they always see its
            // final result.
            CommandResultInfo result = Check();

            LogResult(result);

            //Firing Complete
            FireCheckingComplete(result.IsSuccess, 
                                 result.Description);

            return result;
        }

        public override void Undo(){}

        public event EventHandler<CheckPaymentEventArgs> Complete
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.complete += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.complete -= value; }
        }

        public void FireCheckingComplete(bool isSuccess, string description)
        {
            // Copying to a local first means a handler removed after the null check cannot leave a
            // null delegate to be invoked.
            EventHandler<CheckPaymentEventArgs> handler = this.complete;

            if (handler != null)
            {
                CheckPaymentEventArgs eventArgs = new CheckPaymentEventArgs(isSuccess, 
                                                                            description);

                handler(this, eventArgs);
            }
        }

        public virtual CommandResultInfo Check()
        {
            if (Order != null)
            {
                // Each checker gets its own CheckValueCommand over the same Request.Form. The
                // manager runs the queue and returns one combined result.
                CommonCommandManager commandManager = new CommonCommandManager();
                List<IValueChecker> valueCheckers = BuildCheckers();
                
                foreach (IValueChecker checker in valueCheckers)
                {
                    CheckValueCommand checkCommand = new CheckValueCommand(Context.Request.Form, 
                                                                           checker);

                    commandManager.AddCommandToQueue(checkCommand);
                }

                return commandManager.ExecuteAllCommandsInQueue();
            }
            else
            {
                // With no order, BuildCheckers is never called and no form value is checked.
                return new CommandResultInfo(CommandResults.Error,
                                             "Order is not defined.");
            }
        }
    }
}
