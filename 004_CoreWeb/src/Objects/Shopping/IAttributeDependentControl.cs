using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Page whose products can be filtered by attribute values: it says which attributes the
    /// filter offers and gets back the values chosen.
    /// </summary>
    public interface IAttributeDependentControl
    {
        bool DisplayFilters { get; }

        ICriterion AttributesCriterion { get; }

        ICollection<AttributeValue> SelectedValues { get; set; }
    }
}
