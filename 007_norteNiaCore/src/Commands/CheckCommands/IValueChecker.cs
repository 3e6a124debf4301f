using System.Collections.Specialized;

namespace norteNia.Core.Commands.CheckCommands
{
    /// <summary>
    /// Checks submitted values against expected ones.
    /// </summary>
    public interface IValueChecker
    {
        CommandResultInfo Check(NameValueCollection values);
    }
}
