/*
 * Holds user-facing message texts as public fields with English defaults, and the attribute pairs
 * the class with an XML provider and a path. Many are composite format templates meant for
 * string.Format. Several embed HTML such as mailto links and a span, so they render as markup only
 * when written out without HTML encoding.
 */
namespace norteNia.Core.Constants
{
  using norteNia.Core.Config.Attributes;
  using norteNia.Core.Config.Constants;
  using norteNia.Core.Config.Constants.Providers;

  [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Core/Messages.xml")]
  public class Messages : Config<Messages>
  {
    public string DebugModeActivate = "Debug mode has been activated successfully.";

    public string DebugModeDisactivate = "Debug mode has been disactivated successfully.";

    /// <summary>
    /// {0} receives the name of the configuration section that failed.
    /// </summary>
    public string ConfigurationExceptionMessageTemplate = "Project initialization failed, error in {0} section.";

    public string ConfigurationFailed = "Project initialization failed.";

    public string HttpContextUndefined = "Impossible to get current HttpContext.";

    public string IncorrectLoginMessage = "There are no account with such login in system.";

    public string AuthentificationException = "You must be authentificated to view this page.";

    /// <summary>
    /// {0} is the module name.
    /// </summary>
    public string ThereAreNoLoginPageMessageTemplate = "There are not login page for module {0}.";

    public string SuccessfullLoginMessage = "You have been logged in successfully.";

    /// <summary>
    /// {0} appears twice, so one argument fills both the mailto href and the visible link text.
    /// </summary>
    public string IncorrectPasswordMessageTemplate = "Your details could not be located in our system. Please try again. If you continue to experience problems, please contact us at <a href=\"mailto:{0}\">{0}</a> giving as many details of your existing registration as possible.";

    /// <summary>
    /// Uses the same single-argument mailto pattern as the incorrect-password template.
    /// </summary>
    public string AccountLockedMessageTemplate = "Your account is currently locked, please contact us at <a href=\"mailto:{0}\">{0}</a> for the details.";

    /// <summary>
    /// Takes two arguments: "a" and "password" give "Please enter a password.".
    /// </summary>
    public string RequiredMessageTemplate = "Please enter {0} {1}.";

    public string RequiredSelectMessageTemplate = "Please select {0} {1}.";

    public string RequiredBrowseMessageTemplate = "Please browse {0} {1}.";

    public string ExistMessageTemplate = "Item with entered {0} already exists in the system.";

    /// <summary>
    /// Despite the Message suffix, this takes {0} for the field and {1} for the limit: "Name" and
    /// 50 give "Name  must not exceed 50 symbols.", with the double space kept.
    /// </summary>
    public string MaxLengthMessage = "{0}  must not exceed {1} symbols.";

    public string MinLengthMessage = "{0} should be not less than {1} symbols.";

    /// <summary>
    /// {1} is the size limit in bytes.
    /// </summary>
    public string UploadedFileMaxSizeErrorMessage = "{0} size must not exceed {1} bytes.";

    public string InvalidStringErrorTemplate = "The {0} entered is not in a valid format.";

    /// <summary>
    /// {1} lists the allowed file types.
    /// </summary>
    public string IncorrectFileTypeErrorMessageTemplate = "{0}: Please select a file of a valid type({1}).";

    public string UnknownErrorMessage = "Unknown error was occured on validation. Try mail to support.";

    public string OneOptionErrorMessageTemplate = "Please enter at least one {0}.";

    public string IncorrectPasswordConfirnationMessage = "The password was not correctly confirmed. Please ensure that the password and confirmation match exactly.";

    /// <summary>
    /// {0} names the kind of item and {1} the clashing key, which is shown in quotes.
    /// </summary>
    public string DuplicateKeyMessageTemplate = "{0} with key \"{1}\" are allready used.";

    public string DeleteErrorMessage = "The item can't be deleted because it is already used in the system. Please, delete all related objects first.";

    public string DeleteSuccessMessage = "Item(s) has been deleted successfully.";

    public string RequiredCheckMessage = "You must check an item.";

    public string ThereAreNoItemsMessage = "There are no items to show.";

    public string OneOrMoreErrors = "You've got some errors.";

    public string Welcome = "Welcome!";

    public string SuccessfulMessage = "Item(s) has been saved successfully.";

    public string SomeErrorMessageTemplate = "Some error has occured. Please try again. If you continue to experience problems, please contact us at <a href=\"mailto:{0}\">{0}</a>.";

    /// <summary>
    /// Not a template; the span markup carries the asterisk.
    /// </summary>
    public string RequiredMessage = "Fields marked <span class=\"note\">*</span> must be completed";

    public string RelatedItemsExceedMessageTemplate = "Count of related items must not exceed {0}.";

    /// <summary>
    /// {0} is the administrator's address, used for both the href and the link text.
    /// </summary>
    public string AccessDeniedMessageTemplateTemplate = "You do not have permission to access the requested page. If you have an account with higher permission level, log in. You can contact administrator at <a href=\"mailto:{0}\">{0}</a>";

    /// <summary>
    /// Takes three arguments: the kind of thing, the expected value and the found value. "Token",
    /// "a", "b" give: Token "a" expected but "b" was found.
    /// </summary>
    public string UnexpectedValueMessageTemplate = "{0} \"{1}\" expected but \"{2}\" was found.";

    public string ThereAreNoCommandsToExecute = "There are no commands to execute.";

    public string CanceledMessage = "Action was canceled.";
  }
}
