using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Content;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is a viewer control for managing all auto completed content pages.
  /// </summary>
  public class AutoCompletedContentPagesViewer : BindingViewerControl<AutoCompletionKeyword, ContentPage, AutoCompletedContentPage>
    {
    }
  }
