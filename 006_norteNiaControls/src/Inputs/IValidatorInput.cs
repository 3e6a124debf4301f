using System.Web.UI;

namespace norteNia.Controls.Inputs
{
    /// <summary>
    /// An input bound to an entity property that validates its own value within a validation group.
    /// </summary>
    public interface IValidatorInput : IRichInput, IValidator
    {
        string ValidationGroup { get; set; }
    }
}
