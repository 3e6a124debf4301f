/*
 * An ASP.NET IValidator that also carries a settable validation group name.
 */
namespace norteNia.Controls.Validation
{
    public interface IGroupValidator : System.Web.UI.IValidator
    {
         string ValidationGroup { get; set; }
    }
}
