/*
 * Logs a mailing of account invoices: the start and end dates of the invoice period, the
 * MailingPeriod it belongs to, and the site it was made for. Through IDefaultFilter it supplies a
 * Condition that narrows queries to the site of the running application instance.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;

namespace Core.DBO.Entity.Emails
{
    [Table("AccountInvoiceMailingLogs", EntityTitle = "AccountInvoiceMailingLog")]
    public class AccountInvoiceMailingLog : DBBusinessObject<AccountInvoiceMailingLog>, IDefaultFilter
    {
        /// <summary>
        /// Property-path names for queries; PMailingPeriodID reaches through the MailingPeriod
        /// relation.
        /// </summary>
        public const string PInvoicePerionEndDate = "InvoicePeriodEndDate";
        public const string PMailingPeriodID = "MailingPeriod.MailingPeriodID";
        public const string PSiteID = "SiteID";

        private int? accountInvoiceMailingLogID;
        private bool isDebugObject;
        private DateTime invoicePeriodStartDate;
        private DateTime invoicePeriodEndDate;
        private MailingPeriod mailingPeriod;
        private int? siteID;

        [PrimaryKey, Column]
        public int? AccountInvoiceMailingLogID
        {
            get { return this.accountInvoiceMailingLogID; }
            set { this.accountInvoiceMailingLogID = value; }
        }

        [Column]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        [Column]
        public DateTime InvoicePeriodStartDate
        {
            get { return this.invoicePeriodStartDate; }
            set { this.invoicePeriodStartDate = value; }
        }

        [Column]
        public DateTime InvoicePeriodEndDate
        {
            get { return this.invoicePeriodEndDate; }
            set { this.invoicePeriodEndDate = value; }
        }

        /// <summary>
        /// SaveAction and DeleteAction are both None, so a log declares no cascade onto the
        /// MailingPeriod row it shares with other logs.
        /// </summary>
        [ManyToOneRelation("MailingPeriodID", "MailingPeriodID", "MailingPeriods", "MailingPeriodID")]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        [DeleteAction(norteNia.DAL.Enums.CascadeTypes.None)]
        public MailingPeriod MailingPeriod
        {
            get { return this.mailingPeriod; }
            set { this.mailingPeriod = value; }
        }

        [Column]
        public int? SiteID
        {
            get { return this.siteID; }
            set { this.siteID = value; }
        }

        /// <summary>
        /// Built anew on every read from ApplicationInstance.Instance.SiteID. For example, when the
        /// current site is 3 the criterion is SiteID equal to 3, so logs saved for any other site
        /// fall outside it.
        /// </summary>
        public ICriterion Condition
        {
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }
    }
}
