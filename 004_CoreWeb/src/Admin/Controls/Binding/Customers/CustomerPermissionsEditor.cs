/*
 * Edits which modules a customer's account holds permissions on, and at which permission type,
 * stored as AccountPermission rows. OnInit sets the property paths the base binding control uses
 * and fills the Permission drop-down, whose "Default" item has value "0". Save compares the rows
 * ticked in RelatableItems with those already stored. With a real permission chosen, it updates
 * stored rows and creates the rest through the base CreateRelation. With "Default" chosen, it
 * deletes the ticked stored rows. GetRelatedEntitiesCriterion limits the displayed rows to modules
 * the account already has a permission on, and the selection is cleared on every pre-render and on
 * Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Permissions;
using Wintellect.PowerCollections;

namespace Core.Web.Admin.Controls.Binding.Customers
{
    /// <summary>
    /// Customer is the edited Entity, ModuleAccountPermissions rows are what the list shows and
    /// selects, and AccountPermission is what SaveBinding writes.
    /// </summary>
    public class CustomerPermissionsEditor : Core.Web.Objects.Controls.BindingEditorControl<Core.DBO.Entity.Customers.Customer, Core.DBO.Entity.Security.ModuleAccountPermissions,Core.DBO.Entity.Security.AccountPermission>
    {
        protected Core.Web.Objects.Controls.DropDownList Permission;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // These paths tie the base control's queries to this model: the customer's Account is
            // the main side and the module ID the related side. GetRelatedEntitiesCriterion reads
            // both primary-key paths.
            MainEntityPropertyName = "Account";
            RelatedEntityPropertyName = "Module.ModuleID";
            MainEntityPrimaryKeyPropertyName="Account.AccountID";
            RelatedEntityPrimaryKeyPropertyName="Module.ModuleID";

            // The default condition is set directly here only when the account already has an ID,
            // so a customer whose account is not yet saved leaves it untouched.
            if (Entity != null)
                if (Entity.Account != null)
                    if (Entity.Account.AccountID.HasValue)
                        RelatableItems.DefaultCondition = Expression.Equal("Account.AccountID", Entity.Account.AccountID);

            // Value "0" is the sentinel Save checks to switch from create/update to delete.
            Permission.DefaultItemEnabled = true;
            Permission.DefaultItemText = "Default";
            Permission.DefaultItemValue = "0";
            Permission.Factory = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.PermissionType>.Current;
            Permission.Template.IsForceDataBind = true;
            Permission.DataBind();
        }
        public override norteNia.DAL.Queries.Expressions.ICriterion RelatableItemsDefaultCondition
        {
            get
            {
                // Entity and its Account are both checked for null here, so a customer without an
                // Account gets no condition.
                if (Entity != null && Entity.Account != null)
                    return Expression.Equal("Account.AccountID", Entity.Account.AccountID);
                else
                    return null;
            }
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Clearing after the base pre-render work means the list is drawn with nothing ticked,
            // so each save acts only on rows ticked since that render.
            RelatableItems.SelectedItems.Clear();
        }
        public override Core.DBO.Entity.Security.AccountPermission SaveBinding(Core.DBO.Entity.Security.ModuleAccountPermissions item)
        {
            // Builds a new link from the customer's account plus Module and PermissionType objects
            // that carry only their IDs. Returns the link once saved, or null when Save reports
            // anything but Success.
            Core.DBO.Entity.Security.AccountPermission retVal = new Core.DBO.Entity.Security.AccountPermission();
            retVal.Account = Entity.Account;
            retVal.Module = new Core.DBO.Entity.Security.Module();
            retVal.Module.ModuleID=item.ModuleID;
            retVal.PermissionType = new Core.DBO.Entity.Security.PermissionType();
            int permissionTypeID;
            
            // A non-numeric selection falls back to permission type 1, while "0" parses and is
            // kept as 0.
            if (!int.TryParse(Permission.SelectedValue, out permissionTypeID))
                permissionTypeID = 1;
                
            retVal.PermissionType.PermissionTypeID=permissionTypeID;
            Core.DBO.Entity.Security.AccountPermission returnEntity = null;
            norteNia.Core.Commands.CommandResultInfo result = retVal.Save();

            if (result.Result.Equals(norteNia.Core.Commands.CommandResults.Success))
                returnEntity = retVal;

            return returnEntity;
        }
        public override void Save()
        {
            Wintellect.PowerCollections.Set<ModuleAccountPermissions> dbAssignedElements = new Set<ModuleAccountPermissions>(GetRelatedDisplayedEntities(null));
            Wintellect.PowerCollections.Set<ModuleAccountPermissions> selectedElements = new Set<ModuleAccountPermissions>(RelatableItems.SelectedItems.Values);

            bool retVal = true;
            Wintellect.PowerCollections.Set<ModuleAccountPermissions> createElements = new Set<ModuleAccountPermissions>();
            Wintellect.PowerCollections.Set<ModuleAccountPermissions> updateElements = new Set<ModuleAccountPermissions>();
            Wintellect.PowerCollections.Set<ModuleAccountPermissions> deleteElements = new Set<ModuleAccountPermissions>();
             
            
            // Any choice other than the "Default" item updates ticked rows that are already stored
            // and creates the rest. "Default" instead only deletes ticked stored rows and creates
            // or updates nothing.
            if (Permission.SelectedValue != "0")
            {
                updateElements = selectedElements.Intersection(dbAssignedElements);
                //new elements which should be added to the DB
                createElements = selectedElements.Difference(updateElements);
                //check row amount
                if (this.MaxRelatedItemsCount.HasValue)
                {
                    // Example: 3 stored rows and 4 ticked, of which 2 are stored, give update 2
                    // and create 2. With MaxRelatedItemsCount 4, 3 + 2 = 5 exceeds it, so the
                    // error is set and nothing is written.
                    if ((dbAssignedElements.Count + createElements.Count) > this.MaxRelatedItemsCount)
                    {
                        ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error, string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.RelatedItemsExceedMessageTemplate, MaxRelatedItemsCount));
                        return;
                    }
                }
            }
            else
            {
                deleteElements = selectedElements.Intersection(dbAssignedElements);
            }

            //other actions
            retVal = CreateRelation(createElements) && UpdateRelationState(updateElements) && DeleteRelationState(deleteElements);
            // The && chain above short-circuits: a failed create skips updates and deletes, and a
            // failed update skips deletes. The control is rebound either way, so the list reflects
            // whatever was written.
            ForceDataBind();

            if (retVal)
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
            else
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error, string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, Core.DBO.Static.GlobalSettingsCollection.Instance.SupportEmailValue));
        }
        
        /// <summary>
        /// For each ticked stored row, loads this account's AccountPermission for that module and
        /// replaces its permission type with an object holding only the selected ID (1 if
        /// non-numeric). Save runs for every row, and the result is true only if all succeed; empty
        /// input gives true.
        /// </summary>
        protected bool UpdateRelationState(IEnumerable<ModuleAccountPermissions> linksToUpdate)
        {
            bool retVal = true;
            foreach (ModuleAccountPermissions item in linksToUpdate)
            {
                var perm = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.AccountPermission>.Current.GetUniqueResult(Expression.Equal("Module.ModuleID", item.ModuleID)
                    .And(Expression.Equal("Account.AccountID", Entity.Account.AccountID)));
                perm.PermissionType = new Core.DBO.Entity.Security.PermissionType();
                int permissionTypeID;

                if (!int.TryParse(Permission.SelectedValue, out permissionTypeID))
                    permissionTypeID = 1;

                perm.PermissionType.PermissionTypeID=permissionTypeID;
                norteNia.Core.Commands.CommandResultInfo result = perm.Save();
                retVal = retVal && result.Result.Equals(norteNia.Core.Commands.CommandResults.Success);
            }
            return retVal;
        }
        /// <summary>
        /// Finds each stored link by module and by the row's own account ID and deletes it. Delete
        /// is called before the &amp;&amp; test, so every row is attempted, and any failure makes
        /// the result false.
        /// </summary>
        protected bool DeleteRelationState(IEnumerable<ModuleAccountPermissions> linksToDelete)
        {
            bool retVal = true;
            foreach (ModuleAccountPermissions item in linksToDelete)
            {
                var perm = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.AccountPermission>.Current.GetUniqueResult(Expression.And(
                    Expression.Equal("Module.ModuleID", item.ModuleID), Expression.Equal("Account.AccountID", item.Account.AccountID)));
                norteNia.Core.Commands.CommandResultInfo result = perm.Delete();

                retVal = retVal && result.Result.Equals(norteNia.Core.Commands.CommandResults.Success);
            }
            return retVal;
        }
        public override void Refresh()
        {
            // The selection is cleared only while an entity is bound.
            if (Entity != null)
                RelatableItems.SelectedItems.Clear();
        }
        
		/// <summary>
		/// The subquery selects module IDs from AccountPermission rows of this account. The outer
		/// criterion keeps rows whose ModuleID is in that set and whose Account.AccountID is this
		/// account, then adds the caller's condition when one is given. Entity and Entity.Account
		/// must be non-null.
		/// </summary>
		protected override norteNia.DAL.Queries.Expressions.ICriterion GetRelatedEntitiesCriterion(norteNia.DAL.Queries.Expressions.ICriterion defaultCondition)
		{
			norteNia.DAL.Queries.SelectQuery subquery;
			norteNia.DAL.Queries.Expressions.ICriterion responseExpression;

			subquery = new norteNia.DAL.Queries.SelectQuery(true);
			subquery.Mapping = norteNia.DAL.MetaData.EntityInfo<Core.DBO.Entity.Security.AccountPermission>.Current;
			subquery.AddColumn(RelatedEntityPrimaryKeyPropertyName);
			subquery.AddWhereClause(Expression.Equal(MainEntityPrimaryKeyPropertyName, this.Entity.Account.PrimaryKeyValue));

			responseExpression = Expression.In("ModuleID", subquery).And(
				Expression.Equal("Account.AccountID", this.Entity.Account.PrimaryKeyValue));
            
			if(defaultCondition!=null)
				responseExpression = responseExpression.And(defaultCondition);

			return responseExpression;
		}
    }
}
