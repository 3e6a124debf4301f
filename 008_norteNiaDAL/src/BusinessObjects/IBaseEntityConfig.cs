/*
 * Exposes an entity's field strings as a read-only string-keyed dictionary.
 */
using norteNia.Core.Config;

namespace norteNia.DAL.BusinessObjects
{
    public interface IBaseEntityConfig
    {
        ExtendedDictionary<string, string> FieldStrings { get; }
    }
}
