/*
 * Singleton helper that resolves entity types and their display titles from configuration: plural
 * URL names map to types through EntityUrlsConfig, and types map to titles through
 * EntityTitlesConfig. When no title is configured for a type, one is built from the type name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Compilation;

using norteNia.Core;
using norteNia.Core.Utilities;
using norteNia.Core.Extension;
using norteNia.Core.Constants;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;

using norteNia.BLL.Web;

using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Regions;
using Core.Web.Objects.EntityUrls.Config;

namespace Core.Web.Objects.EntityTitles
{
    public class EntityTitleAssistant
    {
        private static readonly EntityTitleAssistant instance = new EntityTitleAssistant();

        public static EntityTitleAssistant Instance
        {
            get { return instance; }
        }

        protected EntityTitleAssistant()
        {

        }


        public Type GetEntityTypeByPluralName(string pluralEntityName)
        {
            Type entityType = null;

            // An unknown plural name returns null rather than throwing.
            if (Config<EntityUrlsConfig>.Current.Plural.ContainsKey(pluralEntityName))
            {
                entityType = Config<EntityUrlsConfig>.Current.Plural[pluralEntityName];
            }

            return entityType;
        }

        public EntityTitle GetFullEntityTitle(Type type)
        {
            Dictionary<Type, EntityTitle> titles = Config<EntityTitlesConfig>.Current.Titles;

            if (titles.ContainsKey(type))
            {
                // Returns the configured instance itself, so changes made by a caller show up in
                // later lookups.
                return titles[type];
            }

            // Fallback: splits the Pascal-case type name into words and pluralises them; the
            // result is built anew on each call and not cached.
            string singularTitle = type.Name.WordsFromPascalCase();
            string pluralTitle = singularTitle.Plural();

            return new EntityTitle(singularTitle, pluralTitle);
        }

    }
}
