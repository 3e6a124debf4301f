/*
 * Selects and guards delivery charges, each a price interval of order value tied to a delivery
 * method. Overlap checks keep one method's intervals from colliding. Price lookups pick the
 * charges whose interval holds a basket's physical-goods total and leave out the download method.
 * The download method instead has a single zero-price charge spanning the whole range, which is
 * created and saved the first time it is asked for.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Delivery;
using norteNia.Core.Utilities;
using norteNia.DAL.Queries;
using norteNia.BLL.Payment;
using norteNia.DAL.MetaData;

namespace Core.DBO.Service.Delivery
{
    public class DeliveryChargeService : Factory<DeliveryCharge>
    {
        private static DeliveryChargeService instance;
        private static readonly object syncRoot = new Object();

        public static DeliveryChargeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new DeliveryChargeService();
                        DeliveryChargeService.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Reports whether the proposed interval overlaps another charge of the same method. It
        /// runs up to three count queries and stops at the first hit: an existing interval holds
        /// the new start, holds the new end, or lies wholly inside the new range. Bounds are
        /// inclusive, so an existing 10–50 charge clashes with a new 50–80 one. A new 0–100 range
        /// around it is caught only by the third query. Passing the charge's own ID keeps an edited
        /// charge from clashing with itself.
        /// </summary>
        public bool IsCrossesIntervals(int deliveryMethodID, decimal? intervalStartPrice, decimal? intervalEndPrice, int? deliveryChargeID)
        {
            // A missing start counts as 0, the bottom of the range.
            if (intervalStartPrice.HasValue == false)
                intervalStartPrice = 0;

            return
                GetCount(
                    Expression.Equal("DeliveryMethod.DeliveryMethodID", deliveryMethodID)
                    .And(
                        Expression.LessThenOrEqual("IntervalStartPrice", intervalStartPrice)
                        .And(
                            Expression.GreatThenOrEqual("IntervalEndPrice", intervalStartPrice)
                            .And(Expression.NotEqual("DeliveryChargeID", deliveryChargeID)
                            )
                        )
                    )
                )> 0 ||
                GetCount(
                    Expression.Equal("DeliveryMethod.DeliveryMethodID", deliveryMethodID)
                    .And(
                        Expression.LessThenOrEqual("IntervalStartPrice", intervalEndPrice)
                        .And(
                            Expression.GreatThenOrEqual("IntervalEndPrice", intervalEndPrice)
                            .And(Expression.NotEqual("DeliveryChargeID", deliveryChargeID)
                            )
                        )
                    )
                ) > 0 ||

                GetCount(
                    Expression.Equal("DeliveryMethod.DeliveryMethodID", deliveryMethodID)
                    .And(
                        Expression.LessThenOrEqual("IntervalEndPrice", intervalEndPrice)
                        .And(
                            Expression.GreatThenOrEqual("IntervalStartPrice", intervalStartPrice)
                            .And(Expression.NotEqual("DeliveryChargeID", deliveryChargeID)
                            )
                        )
                    )
                ) > 0;
        }

        public ICriterion GetDeliveriesForPriceCondition(decimal price)
        {
            // Matches charges whose inclusive interval holds the price, so a price equal to a
            // bound qualifies. It drops the download method, which is fetched separately.
            return Expression.And(
                Expression.And(
                    Expression.LessThenOrEqual("IntervalStartPrice", price),
                    Expression.GreatThenOrEqual("IntervalEndPrice", price)
                ),
                Expression.NotEqual("DeliveryMethod.DeliveryMethodID", (int)Static.DeliveryMethods.Download)
            );
        }

        public ICriterion GetDeliveryCriterionForBasket(IEnumerable<IOrderItem> paymentOrderItems)
        {
            decimal price = 0;
            // Only non-digital lines add to the total: two physical items at 10 and one digital
            // item at 5 give 20. An empty basket gives 0.
            foreach (IOrderItem paymentOrderItem in paymentOrderItems)
            {
                if (paymentOrderItem.IsDigital == false)
                    price += paymentOrderItem.Price * paymentOrderItem.Quantity;
            }

            return GetDeliveriesForPriceCondition(price);
        }

        public List<DeliveryCharge> GetDeliveriesForPrice(decimal price)
        {
            return GetItems(GetDeliveriesForPriceCondition(price));
        }

        public DeliveryCharge GetDownloadableDeliveryCharge()
        {
            DeliveryCharge deliveryCharge = GetUniqueResult(Expression.Equal("DeliveryMethod.DeliveryMethodID", (int)Static.DeliveryMethods.Download));
            // No download charge exists yet, so one is made and saved here, and later calls find
            // that row.
            if (deliveryCharge == null)
            {
                deliveryCharge = CreateDownloadableDeliveryCharge();
            }
            return deliveryCharge;
        }

        public ICriterion GetInventoryDeliveryChargeCondition()
        {
            return Expression.NotEqual("DeliveryMethod.DeliveryMethodID", (int)Static.DeliveryMethods.Download);
        }

        private DeliveryCharge CreateDownloadableDeliveryCharge()
        {
            DeliveryCharge deliveryCharge = new DeliveryCharge();
            deliveryCharge.DeliveryMethod = new DeliveryMethod();
            deliveryCharge.DeliveryMethod.DeliveryMethodID = (int)Static.DeliveryMethods.Download;
            deliveryCharge.Price = 0;
            deliveryCharge.IntervalStartPrice = DeliveryCharge.MinIntervalStart;
            deliveryCharge.IntervalEndPrice = DeliveryCharge.MaxIntervalEnd;
            deliveryCharge.Save();

            return deliveryCharge;
        }
    }
}
