/*
 * Read-only data for one page URL, as returned by IEntityUrlParser: page type, entity type,
 * optional entity ID and parent entity type/ID pairs.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Контекст данных для построения URL-а
    /// </summary>
    public interface IUrlContext
    {
        PageType PageType { get; }
        Type EntityType { get; }
        int? EntityID { get; }
        List<KeyValuePair<Type, int>> ParentEntityIDs { get; }
    }
}
