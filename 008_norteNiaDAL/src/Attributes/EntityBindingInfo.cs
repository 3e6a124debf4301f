/*
 * Reads the BindingEntityAttribute of a link type and copies its four property names into a
 * mutable holder. When reverseBinding is true, the main and related sides are swapped, so the same
 * link entity can be walked from either end. A type without the attribute yields an instance whose
 * four names are all empty strings.
 */
using System;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Attributes
{
    public class EntityBindingInfo
    {
        /// <summary>
        /// All four names start as empty strings rather than null, so callers can test them with
        /// string.IsNullOrEmpty.
        /// </summary>
        private string mainEntityPropertyName = string.Empty;
        private string relatedEntityPropertyName = string.Empty;
        private string mainEntityPrimaryKeyPropertyName = string.Empty;
        private string relatedEntityPrimaryKeyPropertyName = string.Empty;

        public string MainEntityPropertyName {
            get {
                return mainEntityPropertyName;
            }
            set {
                mainEntityPropertyName = value;
            }
        }

        public string RelatedEntityPropertyName {
            get {
                return relatedEntityPropertyName;
            }
            set {
                relatedEntityPropertyName = value;
            }
        }

        public string MainEntityPrimaryKeyPropertyName {
            get {
                return mainEntityPrimaryKeyPropertyName;
            }
            set {
                mainEntityPrimaryKeyPropertyName = value;
            }
        }

        public string RelatedEntityPrimaryKeyPropertyName {
            get {
                return relatedEntityPrimaryKeyPropertyName;
            }
            set {
                relatedEntityPrimaryKeyPropertyName = value;
            }
        }

        public static EntityBindingInfo LoadBindingInfo<TBindingEntity> (bool reverseBinding)
            where TBindingEntity : class, IBusinessObject, new()
        {
            // Shortcut that passes typeof(TBindingEntity) to the non-generic overload.
            return LoadBindingInfo (reverseBinding, typeof (TBindingEntity));
        }

        public static EntityBindingInfo LoadBindingInfo (bool reverseBinding, Type bindingType)
        {
            BindingEntityAttribute attribute = AttributeUtility<BindingEntityAttribute>.GetAttribute (bindingType);
            // A missing attribute is not an error, and an empty instance is returned.
            if (attribute == null) {
                return new EntityBindingInfo ();
            }
            EntityBindingInfo info = new EntityBindingInfo ();
            if (!reverseBinding) {
                info.mainEntityPropertyName = attribute.MainEntityPropertyName;
                info.relatedEntityPropertyName = attribute.RelatedEntityPropertyName;
                info.mainEntityPrimaryKeyPropertyName = attribute.MainEntityPrimaryKeyPropertyName;
                info.relatedEntityPrimaryKeyPropertyName = attribute.RelatedEntityPrimaryKeyPropertyName;
            } else {
                // In reverse, each main value takes the attribute's related value and each related
                // value takes the main one. For example, an attribute with main "Order" and
                // related "Product" gives main "Product" and related "Order".
                info.mainEntityPropertyName = attribute.RelatedEntityPropertyName;
                info.relatedEntityPropertyName = attribute.MainEntityPropertyName;
                info.mainEntityPrimaryKeyPropertyName = attribute.RelatedEntityPrimaryKeyPropertyName;
                info.relatedEntityPrimaryKeyPropertyName = attribute.MainEntityPrimaryKeyPropertyName;
            }
            return info;
        }
    }
}
