/*
 * Reads a client entity URL back into an IUrlContext by walking it from right to left.
 * ParseClientEntityUrl lowercases the URL and asks the subclass where the page postfix starts,
 * which gives the page type. It then reads the entity ID (Edit and View only), then the entity's
 * plural title, then any parent name/ID pairs to the left of that. The steps share the url and
 * urlPosition fields as a cursor that each step moves left, so they must run in this order and
 * under parseLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Core.Web.Objects.EntityTitles;
using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.EntityUrls
{
    public abstract class AbstractEntityUrlParser : IEntityUrlParser
    {
        /// <summary>
        /// Parse state is held in fields, so parses on one instance are serialised by parseLock.
        /// </summary>
        private readonly object parseLock = new object();
        private PageType pageType;
        private int? entityID;
        private Type entityType;
        private List<KeyValuePair<Type, int>> parentEntityIDs;

        private const string noEntityIDInClientUrlExceptionText = "Client entity url doesn't contain entity id";
        private const string noEntityTypeInClientUrlExceptionText = "Client entity url doesn't contain entity type";

        private const string pluralEntityNameGroupName = "pluralEntityName";
        private const string entityIDGroupName = "entityID";
        /// <summary>
        /// Each match is one 'name/digits' pair; the literal '/' here means parents are only found
        /// when the configured delimiter is '/'.
        /// </summary>
        private const string parentEntitiesRegexTemplate = @"((?<{0}>[^/]+)/(?<{1}>\d+))+";
        private readonly string parentEntitiesRegexString;
        
        /// <summary>
        /// Index of the delimiter that ends the segment still to be read; -1 means nothing is left
        /// to its left.
        /// </summary>
        private int urlPosition;
        private string url;

        protected AbstractEntityUrlParser()
        {
            parentEntitiesRegexString = string.Format(parentEntitiesRegexTemplate, pluralEntityNameGroupName, entityIDGroupName);
        }

        protected abstract int GetUrlPostfixIndex(string clientEntityUrl, out PageType currentPageType);

        public IUrlContext ParseClientEntityUrl(string clientEntityUrl)
        {
            lock (parseLock)
            {
                // Everything after this, including the plural title lookups, works on the
                // lowercased text.
                url = clientEntityUrl.ToLower();
                urlPosition = url.Length;
                pageType = ParseUrlPostfix();
                if (pageType == PageType.Edit || pageType == PageType.View)
                {
                    entityID = ParseEntityID();
                }
                else
                {
                    entityID = null;
                }
                entityType = ParseEntityType();
                parentEntityIDs = ParseParentEntityIDs();
                return new DefaultUrlContext(pageType, entityID, entityType, parentEntityIDs);
            }
        }

        private PageType ParseUrlPostfix()
        {
            PageType currentPageType;
            urlPosition = GetUrlPostfixIndex(url, out currentPageType);
            // Moves from the postfix start back onto the delimiter before it, which is one
            // character back when the delimiter is a single character.
            urlPosition--;
            return currentPageType;
        }

        private int ParseEntityID()
        {
            // Trace for 'a/orders/5/x' with '/' and postfix 'x': the cursor starts at 10, the
            // previous '/' is at 8, so '5' is read and the cursor moves to 8; ParseEntityType then
            // finds '/' at 1, reads 'orders' and leaves the cursor at 1.
            int entityIDPosition = url.LastIndexOf(Config<EntityUrlsConfig>.Current.DirectoryDelimiter, urlPosition - 1);
            string textEntityID = url.Substring(entityIDPosition + 1, urlPosition - 1 - entityIDPosition);
            urlPosition = entityIDPosition;
            int parsedEntityID;
            // A non-numeric ID segment, or one too large for an int, fails the whole parse.
            if (!int.TryParse(textEntityID, out parsedEntityID))
            {
                throw new ArgumentException(noEntityIDInClientUrlExceptionText);
            }
            return parsedEntityID;
        }

        private Type ParseEntityType()
        {
            int entityTypeNamePosition = url.LastIndexOf(Config<EntityUrlsConfig>.Current.DirectoryDelimiter, urlPosition - 1);
            string entityTypeName = url.Substring(entityTypeNamePosition + 1, urlPosition - 1 - entityTypeNamePosition);
            urlPosition = entityTypeNamePosition;
            Type returnType = EntityTitleAssistant.Instance.GetEntityTypeByPluralName(entityTypeName);
            // Unlike an unknown parent title, an unknown entity title fails the parse.
            if (returnType == null)
            {
                throw new ArgumentException(noEntityTypeInClientUrlExceptionText);
            }
            return returnType;
        }

        private List<KeyValuePair<Type, int>> ParseParentEntityIDs()
        {
            // The entity title began at the very start of the URL, so there is no text left for
            // parents.
            if (urlPosition == -1)
                return new List<KeyValuePair<Type, int>>();
            // RightToLeft with startat = urlPosition scans only the text left of the entity title
            // and yields the rightmost match first. Because the builder writes its last parent
            // first, parents come back in the order the builder was given them.
            Regex regexPattern = new Regex(parentEntitiesRegexString, RegexOptions.RightToLeft);
            MatchCollection mc = regexPattern.Matches(url, urlPosition);
            List<KeyValuePair<Type, int>> parentIDs = new List<KeyValuePair<Type, int>>();
            foreach (Match match in mc)
            {
                AddEntityInfoIDToParentEntities(match, parentIDs);
            }

            return parentIDs;
        }

        /// <summary>
        /// Pairs whose ID does not fit an int or whose title maps to no type are skipped without
        /// failing the parse.
        /// </summary>
        private void AddEntityInfoIDToParentEntities(Match match, ICollection<KeyValuePair<Type, int>> parentIDs)
        {
            Group pluralEntityTypeNameGroup = match.Groups[pluralEntityNameGroupName];
            Group entityIdentifierGroup = match.Groups[entityIDGroupName];
            if (!pluralEntityTypeNameGroup.Success || !entityIdentifierGroup.Success)
            {
                return;
            }
            if (!int.TryParse(entityIdentifierGroup.Value, out var entityId))
            {
                return;
            }
            Type entityType = EntityTitleAssistant.Instance.GetEntityTypeByPluralName(pluralEntityTypeNameGroup.Value);
            if (entityType == null)
            {
                return;
            }
            parentIDs.Add(new KeyValuePair<Type, int>(entityType, entityId));
        }
    }
}
