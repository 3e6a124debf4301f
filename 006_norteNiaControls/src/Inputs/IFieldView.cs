/*
 * Read-only name, label, validity and required state of a field, plus a settable ID naming an
 * input.
 */
using System;
using norteNia.DAL.MetaData;

namespace norteNia.Controls.Inputs
{
    public interface IFieldView
    {
        string PropertyName { get; }

        string DisplayName { get; }

        Boolean IsValid { get; }

        Boolean IsRequired { get; }

        String InputToDisplayID { get; set; }
    }
}
