/*
 * Stores the page type, entity type, optional entity ID and parent IDs given to the constructor;
 * the private setters keep them from being reassigned from outside.
 */
using System;
using System.Collections.Generic;

namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// URL context holding the values it was made with.
    /// </summary>
    public class DefaultUrlContext : IUrlContext
    {
        public PageType PageType { get; private set; }
        public Type EntityType { get; private set; }
        public int? EntityID { get; private set; }
        /// <summary>
        /// The caller's list itself is kept, not copied, so its later changes show through here.
        /// </summary>
        public List<KeyValuePair<Type, int>> ParentEntityIDs { get; private set; }

        public DefaultUrlContext(PageType pageType, int? entityID, Type entityType, List<KeyValuePair<Type, int>> parentEntityIDs)
        {
            PageType = pageType;
            EntityID = entityID;
            EntityType = entityType;
            ParentEntityIDs = parentEntityIDs;
        }
    }
}
