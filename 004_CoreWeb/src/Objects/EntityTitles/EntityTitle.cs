/*
 * Serializable pair of singular and plural display names for an entity type. Both start as empty
 * strings; the two-argument constructor stores whatever it is given, null included.
 */
using System;

namespace Core.Web.Objects.EntityTitles
{
    [Serializable]
    public class EntityTitle
    {
        private string singular = String.Empty;
        private string plural = String.Empty;
        public string Singular
        {
            get { return this.singular; }
            set { this.singular = value; }
        }

        public string Plural
        {
            get { return this.plural; }
            set { this.plural = value; }
        }


        public EntityTitle(string singular, string plural)
        {
            this.singular = singular;
            this.plural = plural;
        }

        public EntityTitle()
        {
        }
    }
}
