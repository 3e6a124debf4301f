using System;

namespace Core.Utility.DataGeneration
{
    /// <summary>
    /// The parts of the sample data the generator makes; Indexes rebuilds the search index only.
    /// </summary>
    [Flags]
    public enum GeneratorOptions
    {
        Categories = 1,
        Attributes = 2,
        Products = 4,
        Indexes = 8,
        All = Categories | Attributes | Products | Indexes
    }
}
