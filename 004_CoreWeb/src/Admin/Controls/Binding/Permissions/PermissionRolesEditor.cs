/*
 * Edits which account types hold a permission on one module, and which permission type each one
 * holds. OnInit sets the property paths that GetRelatedEntitiesCriterion later reads and binds the
 * Permission drop-down. The drop-down's value becomes the permission type ID for links that
 * SaveBinding creates and for links that UpdateRelationState rewrites. Save splits the user's
 * selection into rows already related and rows to create, enforces MaxRelatedItemsCount, then
 * writes, rebinds and sets ActionResult. OnPreRender and Refresh empty the selection.
 */
using System;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace Core.Web.Admin.Controls.Binding.Permissions
{
    public class PermissionRolesEditor : BindingEditorControl<Module, ModuleAccountTypePermissions, AccountTypePermission>
    {
        /// <summary>
        /// Drop-down of permission types that OnInit binds. Wherever its value is read, a value
        /// that does not parse falls back to ID 1.
        /// </summary>
        protected DropDownList Permission;

        public override ICriterion RelatableItemsDefaultCondition
        {
            get
            {
                // Relatable rows are limited to this module and to account types whose authority
                // level is Administrator; both clauses must hold.
                return Expression.And(Expression.Equal("ModuleID", Entity.ModuleID),
                    Expression.Equal("AccountType.AuthorityLevel.AuthorityLevelID", (int)norteNia.BLL.Security.Static.AuthorityLevels.Administrator));
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // GetRelatedEntitiesCriterion reads these paths, so they must be set here in OnInit
            // before any related-entity query is built.
            MainEntityPropertyName = "Module";
            RelatedEntityPropertyName = "AccountType";
            MainEntityPrimaryKeyPropertyName = "Module.ModuleID";
            RelatedEntityPrimaryKeyPropertyName = "AccountType.AccountTypeID";

            // A forced bind fills the permission types on every request, before Save or
            // UpdateRelationState reads SelectedValue.
            Permission.Factory = Factory<PermissionType>.Current;
            Permission.Template.IsForceDataBind = true;
            Permission.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Runs after the base pre-render step, so the selection is emptied before each render
            // and picks used by one Save do not stay selected.
            RelatableItems.SelectedItems.Clear();
        }

        public override AccountTypePermission SaveBinding(ModuleAccountTypePermissions item)
        {
            // Attaches a new PermissionType that carries only the chosen ID; the module is the
            // edited Entity and the account type comes from the chosen row.
            var value = new AccountTypePermission
                            {
                                Module = Entity,
                                AccountType = item.AccountType,
                                PermissionType = new PermissionType()
                            };

            int permissionId;
            // For example, SelectedValue "3" gives 3, while an empty or non-numeric value gives 1.
            if (int.TryParse(Permission.SelectedValue, out permissionId) == false) permissionId = 1;
            value.PermissionType.PermissionTypeID = permissionId;

            var cr = value.Save();

            AccountTypePermission result = null;
            // Only a Success command result returns the saved entity; any other outcome returns
            // null.
            if(cr.Result == norteNia.Core.Commands.CommandResults.Success)
            {
                result = value;
            }

            return result;
        }

        public override void Save()
        {
            Set<ModuleAccountTypePermissions> current = new Set<ModuleAccountTypePermissions>(GetRelatedDisplayedEntities(null));
            Set<ModuleAccountTypePermissions> items = new Set<ModuleAccountTypePermissions>(RelatableItems.SelectedItems.Values);

            // Example: displayed {A,B} and selected {B,C} give newItems {B}, which already exists
            // and is updated, and linksToCreate {C}.
            Set<ModuleAccountTypePermissions> newItems = items.Intersection(current);
            Set<ModuleAccountTypePermissions> linksToCreate = items.Difference(newItems);

            if (MaxRelatedItemsCount.HasValue)
            {
                // With that example the count is 2 + 1 = 3; if MaxRelatedItemsCount is 2, the
                // error is set and nothing is written.
                int newLinksCount = current.Count + linksToCreate.Count;
                if (newLinksCount > MaxRelatedItemsCount.GetValueOrDefault() && MaxRelatedItemsCount.HasValue)
                {
                    ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error,
                        string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.RelatedItemsExceedMessageTemplate, MaxRelatedItemsCount));
                    return;
                }
            }

            // Because && short-circuits, existing links are not updated when CreateRelation fails.
            bool result = CreateRelation(linksToCreate) &&
                          UpdateRelationState(newItems);

            // Rebinds whether or not the writes succeeded, so the list shows what was actually
            // stored.
            ForceDataBind();

            if (result)
            {
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success,
                        norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
            }
            else
            {
                // The failure message is formatted with the configured support email value.
                ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error,
                        string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));
            }
        }

        /// <summary>
        /// Gives each already-related row the permission type selected in the drop-down. It loads
        /// the stored AccountTypePermission for this module and the row's account type, replaces
        /// its PermissionType with a new instance carrying the chosen ID, and saves it. Once one
        /// save fails, &amp;&amp; stops calling Save for the remaining rows and false is returned.
        /// </summary>
        protected bool UpdateRelationState(System.Collections.Generic.IEnumerable<ModuleAccountTypePermissions> linksToUpdate)
        {
            bool result = true;

            int permissionId;
            if (int.TryParse(Permission.SelectedValue, out permissionId) == false) permissionId = 1;

            foreach (ModuleAccountTypePermissions item in linksToUpdate)
            {
                var condition = Expression.And(Expression.Equal("Module.ModuleID", Entity.ModuleID), Expression.Equal("AccountType.AccountTypeID", item.AccountType.AccountTypeID));
                var permission = Factory<AccountTypePermission>.Current.GetUniqueResult(condition);

                permission.PermissionType = new PermissionType();
                permission.PermissionType.PermissionTypeID = permissionId;

                result = result && permission.Save().IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Deletes the stored permission for each row's module and account type. Delete runs before
        /// its result is combined, so every row is attempted even after a failure; the method
        /// returns true only if every deletion reported Success.
        /// </summary>
        protected static bool DeleteRelationState(System.Collections.Generic.IEnumerable<ModuleAccountTypePermissions> linksToDelete)
        {
            bool result = true;

            foreach (ModuleAccountTypePermissions item in linksToDelete)
            {
                var condition = Expression.And(Expression.Equal("Module.ModuleID", item.ModuleID), Expression.Equal("AccountType.AccountTypeID", item.AccountType.AccountTypeID));
                var permission = Factory<AccountTypePermission>.Current.GetUniqueResult(condition);
                var cr = permission.Delete();

                bool isSuccess = cr.Result == norteNia.Core.Commands.CommandResults.Success;
                result = result && isSuccess;
            }

            return result;
        }

        public override void Refresh()
        {
            // Without an Entity the selection is left as it is.
            if (Entity != null)
            {
                RelatableItems.SelectedItems.Clear();
            }
        }

        protected override ICriterion GetRelatedEntitiesCriterion(ICriterion defaultCondition)
        {
            // Subquery returning the account type ID of every AccountTypePermission whose module
            // key equals the edited module's primary key.
            var accountIdsByModuleId = new norteNia.DAL.Queries.SelectQuery(true)
                                            {
                                                Mapping = norteNia.DAL.MetaData.EntityInfo<AccountTypePermission>.Current
                                            };

            accountIdsByModuleId.AddColumn(RelatedEntityPrimaryKeyPropertyName);
            accountIdsByModuleId.AddWhereClause(Expression.Equal(MainEntityPrimaryKeyPropertyName, Entity.PrimaryKeyValue));

            // Related rows are those whose account type holds a permission for this module; when
            // the caller passes a condition, it is ANDed on.
            var onlyRolesCondition = Expression.In("AccountType.AccountTypeID", accountIdsByModuleId);

            if (defaultCondition != null)
            {
                onlyRolesCondition = onlyRolesCondition.And(defaultCondition);
            }

            return onlyRolesCondition;
        }

        protected override void AddActionButtons()
        {
            // Save and Cancel buttons are added only when a Buttons panel exists.
            if (Buttons != null)
            {
                var saveButton = new ActionButton(new Objects.Actions.SaveAction<Module>(this));
                Buttons.AddButton(saveButton);

                var cancelButton = new ActionButton(new Objects.Actions.Permissions.CancelPermissionEditAction<Module>(this));
                Buttons.AddButton(cancelButton);
            }
        }
    }
}
