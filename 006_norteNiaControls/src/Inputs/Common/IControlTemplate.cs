/*
 * Describes how an input binds to a property of a business object: property name, value type,
 * entity, display name, required, save and forced data-bind flags, and extra validators. Validate
 * receives the value explicitly, alongside the control being validated.
 */
using System;
using System.Collections.Generic;
using norteNia.Controls.Validation;
using norteNia.DAL.MetaData;
using System.Web.UI;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Validation;

namespace norteNia.Controls.Inputs.Common
{
    public interface IControlTemplate
    {
        string PropertyName { get; set; }

        Boolean IsForSave { get; set; }

        Boolean IsRequired { get; set; }

        Type ValueType { get; set; }

        IBusinessObject Entity { get; set; }

        Boolean IsForceDataBind { get; set; }

        String DisplayName { get; set; }

        ICollection<IExtendedValidator> Validators { get; }

        void Validate(IValidator control, object value);
    }
}
