using System;

namespace Core.Web.Constants
{
    /// <summary>
    /// Mapping class for payment rule
    /// </summary>
    [Serializable]
    public class PaymentRule
    {
        /// <summary>
        /// Payment method name mapped to the Url in the same rule.
        /// </summary>
        public string PaymentMethod { get; set; }
        public string Url { get; set; }
    }
}
