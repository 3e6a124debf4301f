/*
 * Normalizes a raw input value before InputsUtility.ReadControlData parses it and stores it on a
 * business object.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Format;
using norteNia.Controls.Inputs;
using norteNia.Core.Logging;

namespace norteNia.Controls.Utilities
{
    public class DefaultValuePreprocessor : IValuePreprocessor
    {
        #region IValuePreprocessor Members

        public object ProcessValue(object value, IBusinessObject item, IMetaInfo propertyInfo)
        {
            object newValue = value;

            // Complex fields only map an empty string to null and keep every other value, even
            // whitespace; other fields get strings trimmed, e.g. "  abc " becomes "abc", while
            // null and non-strings pass through.
            if (propertyInfo is ComplexDBFieldInfo)
            {
                if (String.Empty.Equals(value))
                {
                    newValue = null;                    
                }                
            }
            else if(value is string)
            {
                newValue = (value as string).Trim();
            }

            return newValue;
        }

        #endregion
    }
}
