/*
 * Admin grid of payment orders; all behaviour comes from CoreGridView<PaymentOrder>.
 */
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using norteNia.BLL;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class OrderGridView : CoreGridView<PaymentOrder>
    {
    }
}
