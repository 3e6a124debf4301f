/*
 * Edits which modules an administrator's account holds a permission on, and with which permission
 * type, using a list of selectable modules and one permission-type drop-down. OnInit narrows the
 * selectable items to the current account and fills the drop-down. Save splits the checked modules
 * into those that already have a permission row for the account and new ones, then checks the
 * optional maximum count. It then creates the new rows and updates the existing ones with the
 * single chosen type. Every write reads Entity.Account, so the administrator and its account must
 * be set before init and before save.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using norteNia.BLL.Web;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Objects.Controls;
using norteNia.Core;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using Wintellect.PowerCollections;

namespace Core.Web.Admin.Controls.Binding.Administrator
{
    public class AdministratorPermissionsEditor : BindingEditorControl<Core.DBO.Entity.Security.Administrator, ModuleAccountPermissions, AccountPermission>
    {
        #region Fields

        /// <summary>
        /// Drop-down of permission types. SaveBinding and UpdateRelationState both parse its
        /// selected value as an integer, so one type applies to every module saved in a request.
        /// </summary>
        protected Core.Web.Objects.Controls.DropDownList Permission;

        #endregion

        #region Public Properties

        public override ICriterion RelatableItemsDefaultCondition
        {
            // Unlike OnInit, this reads Entity.Account without a null check, so both must be set
            // before the property is read.
            get { return Expression.Equal("Account.AccountID", Entity.Account.AccountID); }
        }

        #endregion

        #region Protected Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            #region Bindings

            // The main side is matched through Account.AccountID and the related side through
            // Module.ModuleID. All four names are property paths on the binding entity.
            base.MainEntityPropertyName = "Account";
            base.RelatedEntityPropertyName = "Module.ModuleID";
            base.MainEntityPrimaryKeyPropertyName = "Account.AccountID";
            base.RelatedEntityPrimaryKeyPropertyName = "Module.ModuleID";

            // If there is no account, or the account has no ID yet,
            // RelatableItems.DefaultCondition is left as it is.
            if (Entity != null && Entity.Account != null)
            {
                if (Entity.Account.AccountID.HasValue)
                {
                    RelatableItems.DefaultCondition = Expression.Equal("Account.AccountID", Entity.Account.AccountID);
                }
            }

            #endregion

            #region Initialize Permission Drop Down List

            Permission.Factory = Factory<PermissionType>.Current;

            #endregion

            Permission.Template.IsForceDataBind = true;
            Permission.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Selections gathered during this request are dropped after the base pre-render step,
            // so they are not carried into what is rendered.
            RelatableItems.SelectedItems.Clear();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new permission row for one module from the editor's account, a module stub
        /// holding only the ID, and the type chosen in the drop-down. Returns the saved row, or
        /// null when Save reports failure.
        /// </summary>
        public override AccountPermission SaveBinding(ModuleAccountPermissions item)
        {
            #region Account Permission Entity Saving

            AccountPermission accountPermission = new AccountPermission();
            accountPermission.Account = Entity.Account;
            accountPermission.Module = new Module();
            accountPermission.Module.ModuleID = item.ModuleID;

            int permissionType;
            // A blank or non-numeric selection falls back to 1. For example, an empty
            // SelectedValue gives PermissionTypeCollection.Instance[1].
            if (!int.TryParse(Permission.SelectedValue, out permissionType))
            {
                permissionType = 1;
            }
            accountPermission.PermissionType = PermissionTypeCollection.Instance[permissionType];

            AccountPermission ap = null;
            if (accountPermission.Save().IsSuccess)
            {
                ap = accountPermission;
            }

            #endregion

            return ap;
        }

        /// <summary>
        /// Overrides without calling base.Save, so the scroll-to-top script that
        /// BindingEditorControl.Save registers is not added for this editor.
        /// </summary>
        public override void Save()
        {
            // Compares the modules already linked to the account with the modules checked in the
            // list. Set collapses duplicates by the entities' equality.
            Set<ModuleAccountPermissions> databaseAssociatedItems = new Set<ModuleAccountPermissions>(GetRelatedDisplayedEntities(null));
            Set<ModuleAccountPermissions> checkedAssociatedItems = new Set<ModuleAccountPermissions>(RelatableItems.SelectedItems.Values);

            // Checked modules that are already stored get their type updated, and the rest are
            // created. Unchecked modules are left untouched. Example: stored {A, B} and checked
            // {B, C} give update {B} and create {C}.
            Set<ModuleAccountPermissions> linksToUpdate = checkedAssociatedItems.Intersection(databaseAssociatedItems);
            Set<ModuleAccountPermissions> linksToCreate = checkedAssociatedItems.Difference(linksToUpdate);

            #region Max Associated Items Check

            if (MaxRelatedItemsCount.HasValue)
            {
                // Counts existing links plus new ones. With stored {A, B}, one new C and a maximum
                // of 2, newCount is 3, so the method returns before any write.
                int newCount = databaseAssociatedItems.Count + linksToCreate.Count;

                if (newCount > MaxRelatedItemsCount && MaxRelatedItemsCount.HasValue)
                {
                    this.ActionResult = new ActionResultDescriptor(ActionResults.Error,
                                                                   string.Format(
                                                                       Config<Messages>.Current.RelatedItemsExceedMessageTemplate,
                                                                       MaxRelatedItemsCount));
                    return;
                }
            }

            #endregion

            // Because && short-circuits, UpdateRelationState is not called when CreateRelation
            // returns false, and no existing link is updated.
            bool creationResult = CreateRelation(linksToCreate) && UpdateRelationState(linksToUpdate);

            ForceDataBind();

            if (creationResult)
            {
                this.ActionResult = new ActionResultDescriptor(ActionResults.Success, Config<Messages>.Current.SuccessfulMessage);
            }
            else
            {
                this.ActionResult = new ActionResultDescriptor(ActionResults.Error,
                                                               string.Format(
                                                                   Config<Messages>.Current.SomeErrorMessageTemplate,
                                                                   GlobalSettingsCollection.Instance.SupportEmailValue));
            }
        }

        /// <summary>
        /// For each module, loads the account's existing row by module ID and account ID and sets
        /// it to the chosen type. After the first failed save, &amp;&amp; skips saving the
        /// remaining items and the result stays false.
        /// </summary>
        protected bool UpdateRelationState(IEnumerable<ModuleAccountPermissions> linksToUpdate)
        {
            bool result = true;

            int permissionType;
            if (!int.TryParse(Permission.SelectedValue, out permissionType))
            {
                permissionType = 1;
            }

            foreach (ModuleAccountPermissions item in linksToUpdate)
            {
                ICriterion criterion = Expression.And(Expression.Equal("Module.ModuleID", item.ModuleID),
                                                      Expression.Equal("Account.AccountID", Entity.Account.AccountID));

                AccountPermission accountPermission =
                    Factory<AccountPermission>.Current.GetUniqueResult(criterion);

                accountPermission.PermissionType = PermissionTypeCollection.Instance[permissionType];

                result = result && accountPermission.Save().IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Matches the account through each item's own Account rather than the editor's Entity. The
        /// same short-circuit stops deleting after the first failure.
        /// </summary>
        protected bool DeleteRelationState(IEnumerable<ModuleAccountPermissions> linksToDelete)
        {
            bool result = true;
            foreach (ModuleAccountPermissions item in linksToDelete)
            {
                ICriterion criterion = Expression.And(Expression.Equal("Module.ModuleID", item.ModuleID),
                                                      Expression.Equal("Account.AccountID", item.Account.AccountID));

                AccountPermission accountPermission =
                    Factory<AccountPermission>.Current.GetUniqueResult(criterion);

                result = result && accountPermission.Delete().IsSuccess;
            }

            return result;
        }

        public override void Refresh()
        {
            if (Entity != null)
            {
                RelatableItems.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Restricts related entities to modules that already have a permission row for this
        /// account. A subquery over AccountPermission selects Module.ModuleID where
        /// Account.AccountID equals the account key, and ModuleID must be in that set. Any default
        /// condition passed in is ANDed on.
        /// </summary>
        protected override ICriterion GetRelatedEntitiesCriterion(ICriterion defaultCondition)
        {
            SelectQuery moduleIdSubSelect = new SelectQuery(true);
            moduleIdSubSelect.Mapping = EntityInfo<AccountPermission>.Current;
            moduleIdSubSelect.AddColumn(RelatedEntityPrimaryKeyPropertyName);
            moduleIdSubSelect.AddWhereClause(Expression.Equal(this.MainEntityPrimaryKeyPropertyName, Entity.Account.PrimaryKeyValue));

            ICriterion conditions = Expression.And(
                                                    Expression.In("ModuleID", moduleIdSubSelect),
                                                    Expression.Equal("Account.AccountID", Entity.Account.PrimaryKeyValue));

            if (defaultCondition != null)
            {
                conditions = conditions.And(defaultCondition);
            }

            return conditions;
        }
        
        #endregion
    }
}
