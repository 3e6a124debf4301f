/*
 * Builds admin-area URLs for an entity's listing, new, editor and viewer pages, using a
 * type-to-title map read once from EntityUrlsConfig in the constructor. Each public builder first
 * checks the entity type. It then writes the base path, the parent segments, the entity's plural
 * title and the configured delimiter, and ends with a page postfix that a subclass supplies
 * through the four abstract hooks. Editor and viewer URLs share GetClientDetailsUrl, which adds
 * the entity ID as its own segment. The generic overloads turn one optional parent ID into the
 * parent list that the non-generic methods take.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Core.Web.Objects.EntityTitles;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Objects.EntityUrls
{
    public abstract class AbstractEntityUrlBuilder : IEntityUrlBuilder
    {
        /// <summary>
        /// Maps each business-object type to its titles. Parent types are looked up here too
        /// without prior validation, so a parent type missing from the map makes the dictionary
        /// indexer throw KeyNotFoundException rather than the ArgumentException from
        /// ValidateEntityType.
        /// </summary>
        private readonly Dictionary<Type, EntityTitle> typeEntityTitles;

        /// <summary>
        /// Virtual, so a subclass can change the prefix of every URL that goes through
        /// AppendApplicationPath; GetClientListingUrlWithoutBase never reads it.
        /// </summary>
        public virtual string ApplicationPath
        {
            get { return BaseApplication.ApplicationPath + Config<UrlConstants>.Current.AdminArea; }
        }

        protected AbstractEntityUrlBuilder()
        {
            typeEntityTitles = Config<EntityUrlsConfig>.Current.Titles;
        }

        public string GetClientListingUrl(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            ValidateEntityType(entityType);
            StringBuilder clientEntityUrlBuilder = new StringBuilder();
            AppendApplicationPath(clientEntityUrlBuilder);
            // Parent segments sit between the base path and the entity's own title, e.g. base +
            // 'customers/7/' + 'orders/' + postfix when the delimiter is '/'.
            AppendParentEntitiesPath(parentEntityIDs, clientEntityUrlBuilder);
            clientEntityUrlBuilder.Append(typeEntityTitles[entityType].Plural);
            clientEntityUrlBuilder.Append(Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
            clientEntityUrlBuilder.Append(GetClientListingUrlPostfix());
            return clientEntityUrlBuilder.ToString();
        }

        public string GetClientListingUrlWithoutBase(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            ValidateEntityType(entityType);
            StringBuilder clientEntityUrlBuilder = new StringBuilder();
            // Starts with only the admin area and leaves out BaseApplication.ApplicationPath, so
            // an override of ApplicationPath has no effect on this URL.
            clientEntityUrlBuilder.Append(Config<UrlConstants>.Current.AdminArea);
            AppendParentEntitiesPath(parentEntityIDs, clientEntityUrlBuilder);
            clientEntityUrlBuilder.Append(typeEntityTitles[entityType].Plural);
            clientEntityUrlBuilder.Append(Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
            clientEntityUrlBuilder.Append(GetClientListingUrlPostfix());
            return clientEntityUrlBuilder.ToString();
        }

        public string GetClientEditorUrl(Type entityType, int entityID, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            return GetClientDetailsUrl(entityType, entityID, parentEntityIDs, GetClientEditorUrlPostfix());
        }

        public string GetClientViewerUrl(Type entityType, int entityID, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            return GetClientDetailsUrl(entityType, entityID, parentEntityIDs, GetClientViewerUrlPostfix());
        }

        public string GetClientNewUrl(Type entityType, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            ValidateEntityType(entityType);
            StringBuilder clientEntityUrlBuilder = new StringBuilder();
            AppendApplicationPath(clientEntityUrlBuilder);
            AppendParentEntitiesPath(parentEntityIDs, clientEntityUrlBuilder);
            clientEntityUrlBuilder.Append(typeEntityTitles[entityType].Plural);
            clientEntityUrlBuilder.Append(Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
            clientEntityUrlBuilder.Append(GetClientNewUrlPostfix());
            return clientEntityUrlBuilder.ToString();
        }

        /// <summary>
        /// P is the parent type; a null parentEntityID produces no parent segments.
        /// </summary>
        public string GetClientListingUrl<T, P>(int? parentEntityID)
            where T : IBusinessObject
        {
            return GetClientListingUrl(typeof (T), GetParentsDictionaryByParentID<T, P>(parentEntityID));
        }

        public string GetClientEditorUrl<T, P>(int? parentEntityID, int entityID)
            where T : IBusinessObject
        {
            return GetClientEditorUrl(typeof (T), entityID, GetParentsDictionaryByParentID<T, P>(parentEntityID));
        }

        public string GetClientViewerUrl<T, P>(int? parentEntityID, int entityID)
            where T : IBusinessObject
        {
            return GetClientViewerUrl(typeof (T), entityID, GetParentsDictionaryByParentID<T, P>(parentEntityID));
        }

        public string GetClientNewUrl<T, P>(int? parentEntityID)
            where T : IBusinessObject
        {
            return GetClientNewUrl(typeof (T), GetParentsDictionaryByParentID<T, P>(parentEntityID));
        }

        private void AppendParentEntitiesPath(IEnumerable<KeyValuePair<Type, int>> parentEntityIDs, StringBuilder urlStringBuilder)
        {
            if (parentEntityIDs == null)
                return;
            // Every piece is inserted at this same fixed position, so each lands in front of the
            // one before it. Within a pair, the four inserts therefore read plural, delimiter, ID,
            // delimiter, and each later pair ends up before the earlier ones. With '/' and the
            // pairs (A,1) then (B,2) titled 'as' and 'bs', the text after the base is
            // 'bs/2/as/1/'.
            int position = urlStringBuilder.Length;
            foreach (KeyValuePair<Type, int> pair in parentEntityIDs)
            {
                urlStringBuilder.Insert(position, Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
                urlStringBuilder.Insert(position, pair.Value);
                urlStringBuilder.Insert(position, Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
                urlStringBuilder.Insert(position, typeEntityTitles[pair.Key].Plural);
            }
        }

        /// <summary>
        /// Runs before any text is built, so an unknown entity type fails with a message that names
        /// it.
        /// </summary>
        private void ValidateEntityType(Type entityType)
        {
            if (!typeEntityTitles.ContainsKey(entityType))
            {
                throw new ArgumentException(string.Format("Entity type {0} is not present in the urls config.", entityType));
            }
        }

        /// <summary>
        /// With '/' as the delimiter, the tail reads 'orders/5/' followed by the postfix, which is
        /// the layout AbstractEntityUrlParser reads back from the end.
        /// </summary>
        private string GetClientDetailsUrl(Type entityType, int entityID, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs, string urlPostfix)
        {
            ValidateEntityType(entityType);
            StringBuilder clientEntityUrlBuilder = new StringBuilder();
            AppendApplicationPath(clientEntityUrlBuilder);
            AppendParentEntitiesPath(parentEntityIDs, clientEntityUrlBuilder);
            clientEntityUrlBuilder.Append(typeEntityTitles[entityType].Plural);
            clientEntityUrlBuilder.Append(Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
            clientEntityUrlBuilder.Append(entityID);
            clientEntityUrlBuilder.Append(Config<EntityUrlsConfig>.Current.DirectoryDelimiter);
            clientEntityUrlBuilder.Append(urlPostfix);
            return clientEntityUrlBuilder.ToString();
        }

        /// <summary>
        /// Validates T even when no parent is given; P is not validated here. A null ID returns
        /// null, which AppendParentEntitiesPath treats as having no parents.
        /// </summary>
        private List<KeyValuePair<Type, int>> GetParentsDictionaryByParentID<T, P>(int? parentEntityID)
        {
            ValidateEntityType(typeof (T));
            if (!parentEntityID.HasValue)
                return null;
            Type parentType = typeof (P);
            return new List<KeyValuePair<Type, int>>(new[] { new KeyValuePair<Type, int>(parentType, parentEntityID.Value) });
        }

        protected abstract string GetClientListingUrlPostfix();

        protected abstract string GetClientEditorUrlPostfix();

        protected abstract string GetClientViewerUrlPostfix();

        protected abstract string GetClientNewUrlPostfix();

        private void AppendApplicationPath(StringBuilder urlStringBuilder)
        {
            urlStringBuilder.Append(ApplicationPath);
        }
    }
}
