/*
 * Lists advertisement sources that are not marked deleted. It also exposes the result source of
 * its custom action result so other code can read or set it.
 */
using System;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core;
using norteNia.Controls;
using Core.DBO.Entity.Customers;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AdvertisementSourceListing : CoreListingControl<AdvertisementSource>
    {
        protected FilterTextBox SearchBox;

        public IActionResultSource ActionResultSource
        {
            get { return CustomActionResult.ActionResultSource; }
            set { CustomActionResult.ActionResultSource = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            Grid.AddDataRetrievingListener(DataRetrivingHandler);

            base.OnInit(e);
        }

        protected void DataRetrivingHandler(object sender,
                                            EventArgs e)
        {
            // Replaced on every data retrieval; the flag is compared with the string "False"
            // produced by bool.FalseString.
            Grid.DefaultCondition = Expression.Equal("IsDeleted", bool.FalseString);
        }

    }
}
