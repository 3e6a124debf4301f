using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Content;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AutoCompletionKeywords
  {
  /// <summary>
  /// This is an editor control for managing all auto completed content pages.
  /// </summary>
  public class AutoCompletedContentPagesEditor : BindingEditorControl<AutoCompletionKeyword, ContentPage, AutoCompletedContentPage>
    {
    }
  }
