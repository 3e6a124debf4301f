/*
 * Builds query conditions that leave out the payment types a site has switched off, and loads the
 * payment types that remain. Both condition builders start from a seed and pass it through
 * AddPaymentTypeCondition once per payment type. Each disabled type adds one more "PaymentTypeID
 * not equal" clause joined by AND. The customer-facing variant always excludes Unknown and
 * GoogleCheckout, excludes Account unless the caller has an account, and does not test Invoice at
 * all. The list methods feed the finished condition into the factory's GetItems.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace Core.DBO.Service.Orders
{
    public class PaymentTypeService : Factory<PaymentType>
    {
        #region Static Members

        private static PaymentTypeService instance;
        private static readonly object syncRoot = new object();

        public static PaymentTypeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PaymentTypeService();
                        Current = instance;
                    }

                    return instance;
                }
            }
        }

        #endregion

        protected PaymentTypeService() {}

        public ICriterion GetUserEnabledPaymentTypesCondition()
        {
            return GetUserEnabledPaymentTypesCondition(false);
        }

        /// <summary>
        /// Example: with hasAccount false and PayPal off in site options, the result is ID !=
        /// Unknown AND ID != Account AND ID != PayPal AND ID != GoogleCheckout; WorldPay, ProtX and
        /// ChronoPay stay allowed while their options are on.
        /// </summary>
        public ICriterion GetUserEnabledPaymentTypesCondition(bool hasAccount)
        {
            ICriterion condition = Expression.NotEqual("PaymentTypeID", (int)PaymentTypes.Unknown);
            // Account survives only when the caller has an account and the site option is on;
            // either one false excludes it.
            condition = AddPaymentTypeCondition(PaymentTypes.Account, hasAccount && SiteOptionsCollection.Instance.IsAccountPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.PayPal, SiteOptionsCollection.Instance.IsPayPalPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.WorldPay, SiteOptionsCollection.Instance.IsWorldPayPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.ProtX, SiteOptionsCollection.Instance.IsProtXPaymentEnabled, condition);
            // Passing false here excludes GoogleCheckout from this list whatever the site option
            // says.
            condition = AddPaymentTypeCondition(PaymentTypes.GoogleCheckout, false, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.ChronoPay, SiteOptionsCollection.Instance.IsChronoPayPaymentEnabled, condition);
            return condition;
        }

        public ICriterion GetEnabledPaymentTypesCondition()
        {
            // Starts from null rather than a base clause, so when every listed type is enabled the
            // returned condition is still null.
            ICriterion condition = null;
            condition = AddPaymentTypeCondition(PaymentTypes.Account, SiteOptionsCollection.Instance.IsAccountPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.Invoice, SiteOptionsCollection.Instance.IsPaymentByInvoiceEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.PayPal, SiteOptionsCollection.Instance.IsPayPalPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.WorldPay, SiteOptionsCollection.Instance.IsWorldPayPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.ProtX, SiteOptionsCollection.Instance.IsProtXPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.GoogleCheckout, SiteOptionsCollection.Instance.IsGoogleCheckoutPaymentEnabled, condition);
            condition = AddPaymentTypeCondition(PaymentTypes.ChronoPay, SiteOptionsCollection.Instance.IsChronoPayPaymentEnabled, condition);
            return condition;
        }

        /// <summary>
        /// Returns condition unchanged when the type is enabled, otherwise condition AND
        /// "PaymentTypeID != type". Because every step only adds AND clauses, the order of the
        /// calls does not change which rows match.
        /// </summary>
        public ICriterion AddPaymentTypeCondition(PaymentTypes type, bool isEnabled, ICriterion condition)
        {
            ICriterion result;
            if (isEnabled)
            {
                result = condition;
            }
            else
            {
                result = Expression.And(condition, Expression.NotEqual("PaymentTypeID", (int)type));
            }

            return result;
        }

        public List<PaymentType> GetUserEnabledPaymentTypes(bool hasAccount)
        {
            return GetItems(GetUserEnabledPaymentTypesCondition(hasAccount));
        }

        public List<PaymentType> GetEnabledPaymentTypes()
        {
            return GetItems(GetEnabledPaymentTypesCondition());
        }
    }
}
