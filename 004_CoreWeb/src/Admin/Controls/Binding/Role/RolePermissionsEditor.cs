/*
 * Edits which modules one account type holds permissions on, and the permission type for each
 * module. OnInit sets the key paths that GetRelatedEntitiesCriterion reads and binds the
 * Permission drop-down. The drop-down's value selects a PermissionTypeCollection entry, which
 * SaveBinding uses for new links and UpdateRelationState uses for existing ones. Save splits the
 * selection into already-related and new rows, checks MaxRelatedItemsCount, then writes, rebinds
 * and sets ActionResult.
 */
using System;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace Core.Web.Admin.Controls.Binding.Role
{
    public class RolePermissionsEditor : BindingEditorControl<AccountType, ModuleAccountTypePermissions, AccountTypePermission>
    {
        protected Core.Web.Objects.Controls.DropDownList Permission;

        public override ICriterion RelatableItemsDefaultCondition
        {
            get
            {
                // Relatable rows are only those of the edited account type.
                return Expression.Equal("AccountType.AccountTypeID", Entity.AccountTypeID);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            MainEntityPropertyName = "AccountType";
            // Both related paths are Module.ModuleID; GetRelatedEntitiesCriterion selects that
            // column in its subquery.
            RelatedEntityPropertyName = "Module.ModuleID";
            MainEntityPrimaryKeyPropertyName = "AccountType.AccountTypeID";
            RelatedEntityPrimaryKeyPropertyName = "Module.ModuleID";

            Permission.Factory = Factory<PermissionType>.Current;
            Permission.Template.IsForceDataBind = true;
            Permission.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Empties the selection before each render, so picks used by one Save are not carried
            // into the next page.
            RelatableItems.SelectedItems.Clear();
        }

        public override AccountTypePermission SaveBinding(ModuleAccountTypePermissions item)
        {
            // The module is a new Module that carries only the row's ModuleID. The permission type
            // is the PermissionTypeCollection entry for the chosen ID, which is 1 when the
            // drop-down value does not parse.
            var value = new AccountTypePermission
                            {
                                AccountType = Entity,
                                Module = new Module()
                            };
            value.Module.ModuleID = item.ModuleID;

            int permissionId;
            if (int.TryParse(Permission.SelectedValue, out permissionId) == false) permissionId = 1;
            value.PermissionType = PermissionTypeCollection.Instance[permissionId];

            AccountTypePermission result = null;

            // Returns null unless Save reports success.
            if (value.Save().IsSuccess)
            {
                result = value;
            }

            return result;
        }

        public override void Save()
        {
            Set<ModuleAccountTypePermissions> current = new Set<ModuleAccountTypePermissions>(GetRelatedDisplayedEntities(null));
            Set<ModuleAccountTypePermissions> items = new Set<ModuleAccountTypePermissions>(RelatableItems.SelectedItems.Values);

            // Example: displayed {M1,M2} and selected {M2,M3} mean M2 is updated and M3 is
            // created.
            Set<ModuleAccountTypePermissions> newItems = items.Intersection(current);
            Set<ModuleAccountTypePermissions> linksToCreate = items.Difference(newItems);

            if (MaxRelatedItemsCount.HasValue)
            {
                int newLinksCount = current.Count + linksToCreate.Count;
                // If MaxRelatedItemsCount is 2, that example gives 2 + 1 = 3, so the error message
                // is set and nothing is written.
                if (newLinksCount > MaxRelatedItemsCount.GetValueOrDefault() && MaxRelatedItemsCount.HasValue)
                {
                    ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error,
                        string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.RelatedItemsExceedMessageTemplate, MaxRelatedItemsCount));
                    return;
                }
            }

            // If CreateRelation fails, && skips the update of existing rows.
            bool result = CreateRelation(linksToCreate) &&
                          UpdateRelationState(newItems);

            // Rebinds regardless of the outcome, so the list reflects what was stored.
            ForceDataBind();

            if (result)
            {
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success,
                        norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
            }
            else
            {
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error,
                        string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));
            }
        }

        /// <summary>
        /// Resolves the chosen permission type once and assigns that same instance to each stored
        /// permission of this account type and the row's module, then saves it. After the first
        /// failed save, &amp;&amp; stops saving the remaining rows.
        /// </summary>
        protected bool UpdateRelationState(System.Collections.Generic.IEnumerable<ModuleAccountTypePermissions> linksToUpdate)
        {
            bool result = true;

            int permissionId;
            if (int.TryParse(Permission.SelectedValue, out permissionId) == false) permissionId = 1;
            var changedPermission = PermissionTypeCollection.Instance[permissionId];

            foreach (ModuleAccountTypePermissions item in linksToUpdate)
            {
                var condition = Expression.And(Expression.Equal("Module.ModuleID", item.ModuleID), Expression.Equal("AccountType.AccountTypeID", Entity.AccountTypeID));
                var permission = Factory<AccountTypePermission>.Current.GetUniqueResult(condition);
                permission.PermissionType = changedPermission;

                result = result && permission.Save().IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Deletes the stored permission for each row's module and account type. Because of
        /// &amp;&amp;, rows after the first failed Delete are not deleted, and false is returned.
        /// </summary>
        protected bool DeleteRelationState(System.Collections.Generic.IEnumerable<ModuleAccountTypePermissions> linksToDelete)
        {
            bool result = true;

            foreach (ModuleAccountTypePermissions item in linksToDelete)
            {
                var condition = Expression.And(Expression.Equal("Module.ModuleID", item.ModuleID), Expression.Equal("AccountType.AccountTypeID", item.AccountType.AccountTypeID));
                var permission = Factory<AccountTypePermission>.Current.GetUniqueResult(condition);
                result = result && permission.Delete().IsSuccess;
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

        protected override ICriterion GetRelatedEntitiesCriterion(ICriterion defaultCondition)
        {
            // Subquery of module IDs taken from the AccountTypePermission rows that belong to the
            // edited account type.
            var accountIdsByModuleId = new norteNia.DAL.Queries.SelectQuery(true)
                                            {
                                                Mapping = norteNia.DAL.MetaData.EntityInfo<AccountTypePermission>.Current
                                            };

            accountIdsByModuleId.AddColumn(RelatedEntityPrimaryKeyPropertyName);
            accountIdsByModuleId.AddWhereClause(Expression.Equal(MainEntityPrimaryKeyPropertyName, Entity.PrimaryKeyValue));

            // A module qualifies when this account type holds a permission for it, and the account
            // type ID must also equal the edited entity's key. When the caller passes a condition,
            // it is ANDed on.
            var onlyAccountsCondition = Expression.In("ModuleID", accountIdsByModuleId).And(Expression.Equal("AccountType.AccountTypeID", Entity.PrimaryKeyValue));

            if (defaultCondition != null)
            {
                onlyAccountsCondition = onlyAccountsCondition.And(defaultCondition);
            }

            return onlyAccountsCondition;
        }

        protected override void AddActionButtons()
        {
            var managementController = Page as IManagementController;
            // Cancel needs the page to implement IManagementController; without that page or
            // without a Buttons panel, only the base buttons are added.
            if (Buttons != null && managementController != null)
            {
                var cancelButton = new ActionButton(new Objects.Actions.CancelEditAction<AccountType>(managementController, this));
                Buttons.AddButton(cancelButton);
            }
            base.AddActionButtons();
        }
    }
}
