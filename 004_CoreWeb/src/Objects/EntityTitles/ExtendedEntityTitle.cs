/*
 * Entity title that also records the entity Type it names; the parameterless constructor leaves
 * EntityType null and both titles empty.
 */
using System;

namespace Core.Web.Objects.EntityTitles
{
    [Serializable]
    public class ExtendedEntityTitle : EntityTitle
    {
        public Type EntityType
        {
            get;
            set;
        }

        public ExtendedEntityTitle(string singularEntityName, string pluralEntityName, Type entityType) : base(singularEntityName, pluralEntityName)
        {
            this.EntityType = entityType;
        }

        public ExtendedEntityTitle()
        {

        }
    }
}
