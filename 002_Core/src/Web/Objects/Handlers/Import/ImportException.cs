/*
 * Thrown for import failures, such as an undefined model type or StopAfterFirstError.
 */
using System;

namespace Core.Web.Objects.Handlers.Import
{
    public class ImportException : Exception
    {
        public ImportException()
            : base()
        { }

        public ImportException(String message)
            : base(message)
        { }
    }
}
