/*
 * Read-only counterpart of the editor: it shows the related items of one main entity in a list
 * control instead of editing links. The entity is kept in session under a ClientID-based key, and
 * setting a new non-null entity reloads the list. Before each load, the list's Condition is
 * replaced by the inherited related-items criterion combined with the list's own DefaultCondition.
 */
using System;
using norteNia.BLL.Constants;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;


namespace norteNia.BLL.Controls
{
    public class AssociatedItemsViewerControl<MainEntityType, RelatedEntityType, BindingEntityType>
        : AssociatedItemsControl<MainEntityType, RelatedEntityType, BindingEntityType>
        where MainEntityType : class, IBusinessObject, new() where RelatedEntityType : class, IBusinessObject, new() where BindingEntityType : class, IBusinessObject, new()
    {
        /// <summary>
        /// Must be assigned before OnInit for the retrieval listener to be attached. Unlike in the
        /// editor, it is not looked up by ID.
        /// </summary>
        public ICollectionControl<RelatedEntityType> RelatableItems;

        public override MainEntityType Entity
        {
            get
            {
                return Session[ClientID + BllConstants.Current.EntitySessionKey] as MainEntityType;
            }
            set
            {
                bool shouldFireEvents = value != null && !value.Equals(Session[ClientID + BllConstants.Current.EntitySessionKey] as MainEntityType);
                Session[ClientID + BllConstants.Current.EntitySessionKey] = value;
                if (shouldFireEvents && RelatableItems != null)
                {
                    RelatableItems.RetrieveData();
                }
            }
        }

        public override ICriterion RelatableItemsDefaultCondition
        {
            get
            {
                return GetRelatedEntitiesCriterion(RelatableItems.DefaultCondition);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            if (RelatableItems != null)
            {
                RelatableItems.AddDataRetrievingListener(OnRelatableDataRetrieving);
            }
            base.OnInit(e);
        }

        private void OnRelatableDataRetrieving(object sender, EventArgs e)
        {
            RelatableItems.Condition = RelatableItemsDefaultCondition;
        }
    }
}
