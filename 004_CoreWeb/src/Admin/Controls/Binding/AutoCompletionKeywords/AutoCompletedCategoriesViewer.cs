using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Categories;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is a viewer control for managing all auto completed categories.
  /// </summary>
  public class AutoCompletedCategoriesViewer : BindingViewerControl<AutoCompletionKeyword, Category, AutoCompletedCategory>
    {
    }
  }
