/*
 * Marks a type as the link between two entities, holding the property names of both entities and
 * of their primary key properties. The values are fixed at construction and read-only.
 * EntityBindingInfo.LoadBindingInfo reads them and may swap the two sides.
 */
using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// PURPOSE  : Indicates that current entity is binding between two another entity.
    /// </summary>

    public class BindingEntityAttribute : Attribute
    {
        private readonly string mainEntityPropertyName;
        private readonly string relatedEntityPropertyName;

        private readonly string mainEntityPrimaryKeyPropertyName;
        private readonly string relatedEntityPrimaryKeyPropertyName;

        public string MainEntityPropertyName {
            get {
                return mainEntityPropertyName;
            }
        }

        public string MainEntityPrimaryKeyPropertyName {
            get {
                return mainEntityPrimaryKeyPropertyName;
            }
        }

        public string RelatedEntityPropertyName {
            get {
                return relatedEntityPropertyName;
            }
        }

        public string RelatedEntityPrimaryKeyPropertyName {
            get {
                return relatedEntityPrimaryKeyPropertyName;
            }
        }

        /// <summary>
        /// Arguments are positional in the order main property, related property, main primary key,
        /// related primary key, so swapping two strings silently swaps their roles.
        /// </summary>
        public BindingEntityAttribute (string mainEntityPropertyName, string relatedEntityPropertyName, string mainEntityPrimaryKeyPropertyName, string relatedEntityPrimaryKeyPropertyName)
        {
            this.mainEntityPropertyName = mainEntityPropertyName;
            this.mainEntityPrimaryKeyPropertyName = mainEntityPrimaryKeyPropertyName;
            this.relatedEntityPropertyName = relatedEntityPropertyName;
            this.relatedEntityPrimaryKeyPropertyName = relatedEntityPrimaryKeyPropertyName;
        }
    }
}
