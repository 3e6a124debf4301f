using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Base of the controls that show the records related to one main record through binding
    /// records. By default a binding record refers to the main record by a property named after
    /// the main type (e.g. "Module") and to the related record likewise, so the key paths are
    /// e.g. "Module.ModuleID"; subclasses may set other names.
    /// </summary>
    public abstract class AssociatedItemsControl<MainEntityType, RelatedEntityType, BindingEntityType> : BaseControl
        where MainEntityType : class, IBusinessObject, new()
        where RelatedEntityType : class, IBusinessObject, new()
        where BindingEntityType : class, IBusinessObject, new()
    {
        private string mainEntityPropertyName;
        private string relatedEntityPropertyName;
        private string mainEntityPrimaryKeyPropertyName;
        private string relatedEntityPrimaryKeyPropertyName;

        /// <summary>
        /// The main record.
        /// </summary>
        public abstract MainEntityType Entity { get; set; }

        /// <summary>
        /// Whether the data is bound again on a postback.
        /// </summary>
        public bool IsForceDataBind { get; set; }

        /// <summary>
        /// Most related records allowed; no limit when null.
        /// </summary>
        public int? MaxRelatedItemsCount { get; set; }

        /// <summary>
        /// Property of the binding record that holds the main record.
        /// </summary>
        public string MainEntityPropertyName
        {
            get { return mainEntityPropertyName ?? typeof(MainEntityType).Name; }
            set { mainEntityPropertyName = value; }
        }

        /// <summary>
        /// Property of the binding record that holds the related record.
        /// </summary>
        public string RelatedEntityPropertyName
        {
            get { return relatedEntityPropertyName ?? typeof(RelatedEntityType).Name; }
            set { relatedEntityPropertyName = value; }
        }

        /// <summary>
        /// Path from the binding record to the main record's key.
        /// </summary>
        public string MainEntityPrimaryKeyPropertyName
        {
            get { return mainEntityPrimaryKeyPropertyName ?? MainEntityPropertyName + "." + EntityInfo<MainEntityType>.Current.PrimaryKey.PropertyName; }
            set { mainEntityPrimaryKeyPropertyName = value; }
        }

        /// <summary>
        /// Path from the binding record to the related record's key.
        /// </summary>
        public string RelatedEntityPrimaryKeyPropertyName
        {
            get { return relatedEntityPrimaryKeyPropertyName ?? RelatedEntityPropertyName + "." + EntityInfo<RelatedEntityType>.Current.PrimaryKey.PropertyName; }
            set { relatedEntityPrimaryKeyPropertyName = value; }
        }

        /// <summary>
        /// Condition every listed relatable record meets; none by default.
        /// </summary>
        public virtual ICriterion RelatableItemsDefaultCondition
        {
            get { return null; }
        }

        /// <summary>
        /// Address given in error messages.
        /// </summary>
        public virtual string SupportEmail
        {
            get { return BaseApplication.Config.Mail.SupportEmail; }
        }

        /// <summary>
        /// Condition met by the records bound to the main record, and by the default condition
        /// when one is given.
        /// </summary>
        protected virtual ICriterion GetRelatedEntitiesCriterion(ICriterion defaultCondition)
        {
            SelectQuery relatedIds = new SelectQuery(true) { Mapping = EntityInfo<BindingEntityType>.Current };
            relatedIds.AddColumn(RelatedEntityPrimaryKeyPropertyName);
            relatedIds.AddWhereClause(Expression.Equal(MainEntityPrimaryKeyPropertyName, Entity.PrimaryKeyValue));

            ICriterion criterion = Expression.In(EntityInfo<RelatedEntityType>.Current.PrimaryKey.PropertyName, relatedIds);
            if (defaultCondition != null)
            {
                criterion = criterion.And(defaultCondition);
            }
            return criterion;
        }
    }
}
