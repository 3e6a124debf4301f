/*
 * Edits which related items are linked to one main entity through binding records. It uses a child
 * list, found by the ID RelatableItems, that shows candidate items and the user's ticks. The main
 * entity lives in session state under a key built from ClientID, so each instance on a page keeps
 * its own. Setting a different entity raises EntityChanged and reloads the list. Each reload
 * narrows the list by the inherited default condition before the query and ticks the displayed
 * items that are already linked afterwards. Save compares the ticked items with the linked
 * displayed items, checks the optional limit, deletes removed bindings, creates new ones and
 * publishes the outcome through ActionResult.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Collections;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Commands;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Commands;
using norteNia.Core.EventArguments;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core;
using norteNia.BLL.Constants;
using Wintellect.PowerCollections;
using norteNia.Core.Validation;
using norteNia.Controls.Messages;
using norteNia.Core.Utilities;

namespace norteNia.BLL.Controls
{
    public class AssociatedItemsEditorControl<MainEntityType, RelatedEntityType, BindingEntityType>
        : AssociatedItemsControl<MainEntityType, RelatedEntityType, BindingEntityType>, IActionResultSource, IEditablePlaceHolder<MainEntityType> where MainEntityType : class, IBusinessObject, new()
        where RelatedEntityType : class, IBusinessObject, new() where BindingEntityType : class, IBusinessObject, new() 
    {
        // Found by ID: the markup's control has its own type, which a field of interface type cannot hold.
        protected ICollectionEditorControl<RelatedEntityType> RelatableItems
        {
            get { return FindControl("RelatableItems") as ICollectionEditorControl<RelatedEntityType>; }
        }
        protected ActionResultView actionResultViewControl;
        protected ActionResultDescriptor actionResult;

        /// <summary>
        /// Reads and writes pass through to the list control when it implements
        /// IActionResultSource. Otherwise reads return null and writes are dropped, so the
        /// ActionResultView wired in OnInit shows whatever the list holds.
        /// </summary>
        public ActionResultDescriptor ActionResult
        {
            get
            {
                IActionResultSource relatableActionSource = RelatableItems;
                if(relatableActionSource != null)
                    return relatableActionSource.ActionResult;

                return null;
            }
            set
            {
                IActionResultSource relatableActionSource = RelatableItems;
                if(relatableActionSource != null)
                    relatableActionSource.ActionResult = value;
            }
        }

        public event EventHandler<EventArgs<MainEntityType>> EntityChanged;

        public event EventHandler<EntityActionEventArgs<MainEntityType>> EntitySaved;

        public event EventHandler Canceling;

        public override MainEntityType Entity
        {
            get
            {
                return Session[ClientID + BllConstants.Current.EntitySessionKey] as MainEntityType;
            }
            set
            {
                // Events and the reload run only for a non-null entity that differs from the
                // stored one. Assigning null just clears the session slot, and reassigning an
                // equal entity raises nothing.
                bool shouldFireEvents = value != null && !value.Equals(Session[ClientID + BllConstants.Current.EntitySessionKey] as MainEntityType);
                Session[ClientID + BllConstants.Current.EntitySessionKey] = value;

                if (shouldFireEvents)
                    FireEntityLoadCompleteEvent(value);

                if (shouldFireEvents && RelatableItems != null)
                {
                    // Reloading the list runs OnRelatableDataRetrieving and
                    // OnRelatableDataRetrieved, so the ticks are rebuilt for the new entity.
                    RelatableItems.RetrieveData();
                }
            }
        }

        public virtual void Save()
        {
            // Only related items that are currently displayed are compared, so links to items
            // outside the shown list are neither created nor removed here. Example: shown A to E,
            // linked A and B, ticked B, C and D gives linksToCreate {C, D} and linksToDelete {A}.
            Set<RelatedEntityType> displayedRelatedEntities = new Set<RelatedEntityType>(GetRelatedDisplayedEntities(RelatableItems.Condition));
            Set<RelatedEntityType> selectedRelatedEntities = new Set<RelatedEntityType>(RelatableItems.SelectedItems.Values);
            Set<RelatedEntityType> linksToCreate = selectedRelatedEntities.Difference(displayedRelatedEntities);
            Set<RelatedEntityType> linksToDelete = displayedRelatedEntities.Difference(selectedRelatedEntities);

            // Example: 3 linked in total, 2 newly ticked, 1 unticked gives 3 + 2 - 1 = 4 links
            // after saving, checked against the limit before anything is written.
            int existingLinksCount = Factory<RelatedEntityType>.Current.GetCount(GetRelatedEntitiesCriterion(null));
            int itemsCount = existingLinksCount + linksToCreate.Count - linksToDelete.Count;
            if (MaxRelatedItemsCount.HasValue && itemsCount > MaxRelatedItemsCount)
            {
                ActionResult = new ActionResultDescriptor(ActionResults.Error, string.Format(Config<norteNia.Core.Constants.Messages>.Current.RelatedItemsExceedMessageTemplate, MaxRelatedItemsCount));
                return;
            }

            // Deletions run first. Creation is skipped entirely if any deletion failed, because
            // the && short-circuits. Either way ActionResult ends up as one success or one error
            // message.
            bool isSuccessfull = DeleteRelation(linksToDelete);
            isSuccessfull = isSuccessfull && CreateRelation(linksToCreate);
            ActionResult = isSuccessfull ? new ActionResultDescriptor(ActionResults.Success, Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage) : new ActionResultDescriptor(ActionResults.Error, string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, SupportEmail));
        }

        public void Cancel()
        {

        }

        /// <summary>
        /// The listeners are attached before the base initialisation runs. The result view reads
        /// ActionResult from this control, which forwards it to the list.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (RelatableItems != null)
            {
                RelatableItems.AddDataRetrievingListener(OnRelatableDataRetrieving);
                RelatableItems.AddDataRetrievedListener(OnRelatableDataRetrieved);
            }
            base.OnInit(e);
            if (ActionResultViewControl != null)
                ActionResultViewControl.ActionResultSource = this;
        }

        private void OnRelatableDataRetrieving(object sender, EventArgs e)
        {
            if (RelatableItemsDefaultCondition == null)
                return;
            // The inherited condition is ANDed with whatever DefaultCondition the list holds at
            // that moment, or used alone if the list has none. When the inherited condition is
            // null, the list is left unchanged.
            RelatableItems.DefaultCondition = RelatableItems.DefaultCondition == null ? RelatableItemsDefaultCondition : Expression.And(RelatableItemsDefaultCondition, RelatableItems.DefaultCondition);
        }

        private void OnRelatableDataRetrieved(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Rebuilds the selection from stored links. Every displayed item already related to the
        /// entity is ticked, keyed by its primary key, and all other ticks are dropped. Does
        /// nothing while no entity is set.
        /// </summary>
        public virtual void Refresh()
        {
            if (Entity == null)
                return;
            RelatableItems.SelectedItems.Clear();
            IList<RelatedEntityType> relatedItems = GetRelatedDisplayedEntities(RelatableItems.Condition);
            foreach (RelatedEntityType item in relatedItems)
                RelatableItems.SelectedItems.Add(item.PrimaryKeyValue.Value, item);
        }

        /// <summary>
        /// Every item is attempted even after a failure, because SaveBinding runs before the
        /// &amp;&amp; check. The result is true only if all bindings were saved, and an empty set
        /// returns true.
        /// </summary>
        protected bool CreateRelation(IEnumerable<RelatedEntityType> linksToCreate)
        {
            bool isSuccessful = true;
            foreach (RelatedEntityType item in linksToCreate) {
                BindingEntityType bindingEntity = SaveBinding(item);
                isSuccessful = isSuccessful && bindingEntity != null;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Deletes the binding rows matching both the related item's key and the entity's key, one
        /// item at a time. A failure is recorded but later items are still tried. A successful
        /// delete also unticks the item, so the selection matches storage.
        /// </summary>
        protected virtual bool DeleteRelation(IEnumerable<RelatedEntityType> linksToDelete)
        {
            bool isSuccess = true;
            foreach (RelatedEntityType item in linksToDelete)
            {
                CommandResultInfo result = Factory<BindingEntityType>.Current.Delete(Expression.Equal(RelatedEntityPrimaryKeyPropertyName, item.PrimaryKeyValue).And(Expression.Equal(MainEntityPrimaryKeyPropertyName, Entity.PrimaryKeyValue)));
                bool isSuccessSingleCase = result.Result.Equals(CommandResults.Success);
                if (isSuccessSingleCase)
                    RelatableItems.SelectedItems.Remove(item.PrimaryKeyValue.Value);
                isSuccess = isSuccess && isSuccessSingleCase;
            }
            return isSuccess;
        }

        /// <summary>
        /// Reloads the list. Through the listeners this also reapplies the default condition and
        /// refreshes the ticks.
        /// </summary>
        public void ForeceDataBind()
        {
            if (RelatableItems != null)
                RelatableItems.RetrieveData();
        }


        public ActionResultView ActionResultViewControl
        {
            get { return actionResultViewControl; }
            set { actionResultViewControl = value; }
        }

        protected void FireCancelEvent()
        {
            if (Canceling != null)
                Canceling(this, EventArgs.Empty);
        }

        protected void FireEntityLoadCompleteEvent(MainEntityType item)
        {            
            if (EntityChanged != null)
                EntityChanged(this, new EventArgs<MainEntityType>(item));
        }

        protected void FireEntitySaveCompleteEvent(MainEntityType item)
        {
            if (EntitySaved != null)
                EntitySaved(this, new EntityActionEventArgs<MainEntityType>(item));
        }

        /// <summary>
        /// Builds a new binding record that points at the current entity and the given item through
        /// the property names supplied by the base class, then saves it. Returns the record on
        /// success and null on any other result.
        /// </summary>
        public virtual BindingEntityType SaveBinding(RelatedEntityType item)
        {
            BindingEntityType bindingEntity = new BindingEntityType();
            bindingEntity.SetProperty(MainEntityPropertyName, Entity);
            bindingEntity.SetProperty(RelatedEntityPropertyName, item);
            CommandResultInfo saveResult = bindingEntity.Save();
            if (saveResult.Result.Equals(CommandResults.Success))
                return bindingEntity;
            return null;
        }

        /// <summary>
        /// Combines two criteria: items the inherited builder relates to the entity, given the
        /// condition passed in, and items whose keys appear in the list's current items. The result
        /// is the set of linked items the user can see.
        /// </summary>
        protected List<RelatedEntityType> GetRelatedDisplayedEntities(ICriterion defaultCondition)
        {
            ICriterion relatedEntityCriterion = GetRelatedEntitiesCriterion(defaultCondition);
            ICriterion displayedEntityCriterion = GetDisplayedEntitiesCriterion();
            ICriterion relatableItemsCriterion = displayedEntityCriterion.And(relatedEntityCriterion);
            return Factory<RelatedEntityType>.Current.GetItems(relatableItemsCriterion);
        }

        /// <summary>
        /// Turns the list's CurrentItems into an IN criterion over the related type's primary key
        /// property.
        /// </summary>
        private ICriterion GetDisplayedEntitiesCriterion()
        {
            List<RelatedEntityType> datalistRelatableItems = RelatableItems.CurrentItems;
            List<int> relatedPKs = GetPrimaryKeys(datalistRelatableItems);
            return Expression.In(EntityInfo<RelatedEntityType>.Current.PrimaryKey.PropertyName, relatedPKs);
        }

        /// <summary>
        /// Collects the keys of the given items and skips items that have no key yet. The list is
        /// sized to the item count up front.
        /// </summary>
        private static List<int> GetPrimaryKeys(ICollection<RelatedEntityType> items)
        {
            List<int> relatedPKs = new List<int>(items.Count);
            foreach (RelatedEntityType item in items)
            {
                int? primaryKeyValue = item.PrimaryKeyValue;
                if (primaryKeyValue.HasValue)
                    relatedPKs.Add(primaryKeyValue.Value);
            }
            return relatedPKs;
        }

    }
}
