using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Categories;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is an editor control for managing all auto completed categories.
  /// </summary>
  public class AutoCompletedCategoriesEditor : BindingEditorControl<AutoCompletionKeyword, Category, AutoCompletedCategory>
    {
    }
  }
