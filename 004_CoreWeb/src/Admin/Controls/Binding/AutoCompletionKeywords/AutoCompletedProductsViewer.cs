using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is a viewer control for managing all auto completed products.
  /// </summary>
  public class AutoCompletedProductsViewer : BindingViewerControl<AutoCompletionKeyword, Product, AutoCompletedProduct>
    {
    }
  }
