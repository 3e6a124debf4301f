/*
 * Admin grid of countries; the empty class takes all its behaviour from CoreGridView<Country>.
 */
using norteNia.Core.Commands;
using Core.DBO.Entity.Regions;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Core.Config;

namespace Core.Web.Admin.Controls.Grids
{
    public class CountryGridView : CoreGridView<Country>
    {
    }
}
