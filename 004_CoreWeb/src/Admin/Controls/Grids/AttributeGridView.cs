/*
 * Admin grid of attributes, adding nothing to CoreGridView<Attribute>.
 */
using norteNia.Core.Config;
using Core.Web.Constants;
using Core.DBO.Entity.Attributes;

namespace Core.Web.Admin.Controls.Grids
{
    public class AttributeGridView : CoreGridView<Attribute>
    {
    }
}
