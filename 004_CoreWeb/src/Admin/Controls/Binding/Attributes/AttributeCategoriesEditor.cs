/*
 * Binding editor between attributes and categories through the AttributeCategory link entity. All
 * of its behaviour comes from BindingEditorControl.
 */
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.Web.Objects.Controls;
using norteNia.BLL.Web;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.Binding.Attributes
{
    public class AttributeCategoriesEditor : BindingEditorControl<Core.DBO.Entity.Attributes.Attribute, Category, AttributeCategory>
    {
    }
}
