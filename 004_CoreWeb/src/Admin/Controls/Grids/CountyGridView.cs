/*
 * Admin grid of counties; all behaviour comes from CoreGridView<County>.
 */
using Core.DBO.Entity.Regions;
using norteNia.Core.Commands;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Constants;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.Grids
{
    public class CountyGridView : CoreGridView<County>
    {
    }
}
