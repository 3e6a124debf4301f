/*
 * Adds no members of its own, so all of its behaviour comes from CoreBaseControl.
 */
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.PageElements
{
    public class MenuSubItemsView : CoreBaseControl
    {
    }
}
