/*
 * Declares the controls for editing an auto-completion keyword's text and enabled flag; all
 * editing behaviour is inherited from the generic bean editor.
 */
using Core.Web.Objects.Controls;
using Core.DBO.Entity.AutoCompletionKeywords;

namespace Core.Web.Admin.Controls.Editor
{
	/// <summary>
	/// This class represents webcontrol for
	/// editing AutoCompletionKeyword
	/// </summary>
	public class AutoCompletionKeywordEditor : BeanEditorControl<AutoCompletionKeyword>
	{
		#region Controls
		
		protected norteNia.Controls.CollapsableBox Messages;
		
		protected FieldView TextFieldView;
		protected TextBox Text;
		
		protected FieldView EnabledFieldView;
		protected CheckBox Enabled;

		#endregion
	}
}
