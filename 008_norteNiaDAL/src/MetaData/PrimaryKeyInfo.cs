/*
 * Metadata for a primary key property, adding whether the key is an identity column.
 */
using System.Reflection;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.MetaData.DataBase;

namespace norteNia.DAL.MetaData
{
    public class PrimaryKeyInfo : SimpleDBFieldInfo
    {
        /// <summary>
        /// Defaults to true, so a key without PrimaryKeyAttribute counts as identity and is left
        /// out of the insert and update lists built by SimpleDBFieldInfo.
        /// </summary>
        private bool isIdentity = true;

        public bool IsIdentity
        {
            get { return isIdentity; }
            set { isIdentity = value; }
        }

        public PrimaryKeyInfo(PropertyInfo property, TableInfo table)
            : base(property, table)
        {
            var pkAttribute = AttributeUtility<PrimaryKeyAttribute>.GetAttribute(property);
            if (pkAttribute != null)
            {
                isIdentity = pkAttribute.IsIdentity;
            }            
        }
    }
}
