/*
 * Grid of MostPopularCategory items built directly on GridView, not CoreGridView.
 */
using Core.DBO.Entity.Categories;
using norteNia.Controls.Collections;

namespace Core.Web.Admin.Controls.Grids
{
    public class MostPopulatCategoryGridView : GridView<MostPopularCategory>
    {
    }
}
