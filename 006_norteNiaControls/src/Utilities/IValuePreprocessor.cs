/*
 * Transforms a value, given its business object and the metadata of its property.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;

namespace norteNia.Controls.Utilities
{
    public interface IValuePreprocessor
    {
        object ProcessValue(object value, IBusinessObject item, IMetaInfo propertyInfo);
    }
}
