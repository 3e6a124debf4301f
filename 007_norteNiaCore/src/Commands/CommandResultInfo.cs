namespace norteNia.Core.Commands
{
    /// <summary>
    /// Result of a command with an optional description; created without arguments it is a success.
    /// </summary>
    public class CommandResultInfo
    {
        public CommandResultInfo()
            : this(CommandResults.Success)
        {
        }

        public CommandResultInfo(CommandResults result)
            : this(result, string.Empty)
        {
        }

        public CommandResultInfo(CommandResults result, string description)
        {
            Result = result;
            Description = description;
        }

        public CommandResults Result { get; set; }

        public string Description { get; set; }

        public bool IsSuccess
        {
            get { return CommandResults.Success.Equals(Result); }
        }
    }
}
