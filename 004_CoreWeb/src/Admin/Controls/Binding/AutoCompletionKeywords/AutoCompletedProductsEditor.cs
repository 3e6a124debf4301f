using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is an editor control for managing all auto completed products.
  /// </summary>
  public class AutoCompletedProductsEditor : BindingEditorControl<AutoCompletionKeyword, Product, AutoCompletedProduct>
    {
    }
  }
