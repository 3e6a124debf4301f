namespace norteNia.Core.Logging
{
    using System;

    /// <summary>
    /// Base for the project's own exceptions.
    /// </summary>
    [Serializable]
    public class CustomException : Exception
    {
        public CustomException()
        {
        }

        public CustomException(string message)
            : base(message)
        {
        }

        public CustomException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
