/*
 * Carries the outcome of a payment check, success flag and description, to Complete subscribers.
 */
namespace norteNia.Integration.Payments
{
    using System;

    public class CheckPaymentEventArgs : EventArgs
    {
        private bool isSuccess;
        private string description;

        public bool IsSuccess
	    {
            get { return this.isSuccess; }
            set { this.isSuccess = value; }
	    }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Leaves IsSuccess false and Description null until they are set through the properties.
        /// </summary>
        public CheckPaymentEventArgs()
        { }

        public CheckPaymentEventArgs(bool isSuccess, 
                                     string description)
        {
            this.isSuccess = isSuccess;
            this.description = description;
        }
    }
}
