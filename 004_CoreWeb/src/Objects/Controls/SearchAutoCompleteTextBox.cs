/*
 * Auto-complete box that builds its inner input as a TextBox and turns off the highlight script
 * when constructed.
 */
namespace Core.Web.Objects.Controls
{
    using norteNia.ExtendedControls.Inputs;

    public class SearchAutoCompleteTextBox : AutoCompleteTextBox
    {
        public override IExtendedInput CreateInput()
        {
            IExtendedInput input = new TextBox();
            return input;
        }

        public SearchAutoCompleteTextBox()
        {
            RenderHighlightScript = false; 
        }
    }
}
