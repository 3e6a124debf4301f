using System.Collections.Generic;
using Core.DBO.Entity.Attributes;
using norteNia.Core.Utilities;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
{
    public abstract partial class EntityAttributeDetailsControl<TMainEntity, TBindingEntity>
    {
        /// <summary>
        /// Maps each stored binding to the ID of its attribute: the attribute of the bound value,
        /// or, for an "any value" binding, the attribute stored on the binding itself.
        /// </summary>
        private Dictionary<int?, TBindingEntity> BuildAttributeIDsBindingEntities(IEnumerable<TBindingEntity> bindingEntities)
        {
            var result = new Dictionary<int?, TBindingEntity>();

            foreach (TBindingEntity bindingEntity in bindingEntities)
            {
                var attributeValue = bindingEntity.GetProperty(BindingInfo.RelatedEntityPropertyName) as AttributeValue;
                int? attributeID = attributeValue != null ? attributeValue.AttributeID : null;

                if (attributeID == null && AnyAttributeValueEnabled)
                {
                    var attribute = bindingEntity.GetProperty(BindingEntityAttributePropertyName) as Attribute;
                    attributeID = attribute != null ? attribute.AttributeID : null;
                }

                if (attributeID != null)
                {
                    result[attributeID] = bindingEntity;
                }
            }

            return result;
        }
    }
}
