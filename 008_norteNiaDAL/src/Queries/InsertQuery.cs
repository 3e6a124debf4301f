/*
 * Holds one business object to insert and passes SQL generation to the given adapter, which
 * receives this query and the property mapping.
 */
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries
{
    public class InsertQuery : ISqlQuery
    {
        private IBusinessObject item;
        public IBusinessObject Item
        {
            get
            {
                return item;
            }
            set
            {
                this.item = value;
            }
        }

        /// <summary>
        /// Leaves Item null until the setter assigns it.
        /// </summary>
        public InsertQuery()
        {
        }

        public InsertQuery(IBusinessObject item)
        {
            this.item = item;
        }

        public string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            return adapter.GenerateInsertQuery(this, mapping);
        }
    }
}
