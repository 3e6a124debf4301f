/*
 * Supplies a module identifier and the list of breadcrumb items that form the path.
 */
using System.Collections.Generic;

namespace norteNia.BLL.Controls
{
    public interface IBreadCrumbsSource
    {
        int ModuleID { get;}
        List<BreadCrumbsItem> Path { get;}
    }
}
