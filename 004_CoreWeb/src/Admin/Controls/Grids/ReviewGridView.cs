/*
 * Admin grid of reviews; the empty class takes all behaviour from CoreGridView<Review>.
 */
using Core.DBO.Entity.Customers;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids
{
    public class ReviewGridView : CoreGridView<Review>
    {
    }
}
