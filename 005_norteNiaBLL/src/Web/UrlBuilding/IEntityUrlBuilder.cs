/*
 * Declares how client URLs are built for listing, editor, viewer and new-entity pages, each
 * addressed by entity type and its parent entity IDs.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Построитель URL-а
    /// </summary>
    public interface IEntityUrlBuilder
    {
        /// <summary>
        /// Parent IDs arrive as pairs of entity type and integer ID, one pair per parent.
        /// </summary>
        string GetClientListingUrl(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs);
        string GetClientListingUrlWithoutBase(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs);

        string GetClientEditorUrl(Type entityType, int entityID, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs);
        string GetClientViewerUrl(Type entityType, int entityID, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs);

        string GetClientNewUrl(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs);

        /// <summary>
        /// The generic forms give the entity type as T and take one nullable parent ID instead of a
        /// list of pairs.
        /// </summary>
        string GetClientListingUrl<T, P>(int? parentEntityID) where T : IBusinessObject;
        string GetClientEditorUrl<T, P>(int? parentEntityID, int entityID) where T : IBusinessObject;
        string GetClientViewerUrl<T, P>(int? parentEntityID, int entityID) where T : IBusinessObject;
        string GetClientNewUrl<T, P>(int? parentEntityID) where T : IBusinessObject;
    }
}
