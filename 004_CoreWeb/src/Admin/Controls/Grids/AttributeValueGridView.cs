/*
 * Admin grid of attribute values in which each item passed to SetExtendedValues is tied to the
 * attribute currently held in entity storage.
 */
using norteNia.Core.Config;
using Core.Web.Constants;
using Core.DBO.Entity.Attributes;

namespace Core.Web.Admin.Controls.Grids
{
    public class AttributeValueGridView : CoreGridView<AttributeValue>
    {
        public override void SetExtendedValues(AttributeValue item)
        {
            base.SetExtendedValues(item);
            item.AttributeID = CurrentAttributeID;
        }

        /// <summary>
        /// Null when no Attribute bean is registered or it has no current item, and then the item's
        /// AttributeID is set to null.
        /// </summary>
        public int? CurrentAttributeID
        {
            get
            {
                if (Global.EntityStorage.GetBean<Attribute>() != null)
                {
                    Attribute currentAttribute = Global.EntityStorage.GetBean<Attribute>().CurrentItem;
                    if (currentAttribute != null)
                        return currentAttribute.AttributeID;
                }
                return default(int?);
            }
        }
    }
}
