/*
 * Admin grid of customers; the class declares no members, so everything it does comes from
 * CoreGridView<Customer>.
 */
using Core.DBO.Entity.Customers;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Config;
using Core.Web.Constants;
using Core.DBO.Service.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.Grids
{
    public class CustomerGridView : CoreGridView<Customer>
    {
    }
}
