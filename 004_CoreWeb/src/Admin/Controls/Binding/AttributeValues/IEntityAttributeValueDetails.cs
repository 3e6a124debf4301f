using norteNia.Core.Commands;
using norteNia.DAL.Attributes;
using norteNia.DAL.BusinessObjects;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
{
    /// <summary>
    /// Control that shows or edits the value of one attribute for a main entity, through the
    /// binding entity that links the two.
    /// </summary>
    public interface IEntityAttributeValueDetails<TMainEntity, TBindingEntity>
        where TMainEntity : class, IBusinessObject, new()
        where TBindingEntity : class, IBusinessObject, new()
    {
        string ID { get; set; }

        Attribute Attribute { get; set; }

        TMainEntity MainEntity { get; set; }

        TBindingEntity Entity { get; set; }

        EntityBindingInfo BindingInfo { get; set; }

        bool AnyAttributeValueEnabled { get; set; }

        string BindingEntityAttributePropertyName { get; set; }

        bool IsForceDataBind { get; set; }

        void ForceDataBind();

        CommandResultInfo SaveEntity();
    }
}
