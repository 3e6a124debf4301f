/*
 * Edits which administrator accounts hold a permission on one module, and at which permission
 * type, stored as AccountPermission rows. OnInit sets the property paths the base binding control
 * uses and binds the Permission drop-down to permission types. Save compares the ticked
 * ModuleAccountPermissions rows with the stored ones, updates the type of stored rows and creates
 * the rest, within MaxRelatedItemsCount. RelatableItemsDefaultCondition and
 * GetRelatedEntitiesCriterion limit the rows, the selection is cleared on pre-render and Refresh,
 * and AddActionButtons supplies save and cancel.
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

namespace Core.Web.Admin.Controls.Binding.Permissions
{
	public class PermissionAccountsEditor : Core.Web.Objects.Controls.BindingEditorControl<Core.DBO.Entity.Security.Module, Core.DBO.Entity.Security.ModuleAccountPermissions, Core.DBO.Entity.Security.AccountPermission>
	{
		protected Core.Web.Objects.Controls.DropDownList Permission;

		public override norteNia.DAL.Queries.Expressions.ICriterion RelatableItemsDefaultCondition
		{
			get
			{
				// Only rows for this module whose account type has the Administrator authority
				// level are offered.
				return Expression.And(Expression.Equal("ModuleID", Entity.ModuleID), Expression.Equal("Account.AccountType.AuthorityLevel.AuthorityLevelID", (int)norteNia.BLL.Security.Static.AuthorityLevels.Administrator));
			}
		}
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The main side is the Module and the related side the Account, and the primary-key
			// paths feed the subquery in GetRelatedEntitiesCriterion. They are assigned after
			// base.OnInit has run.
			MainEntityPropertyName = "Module";
			RelatedEntityPropertyName = "Account";

			MainEntityPrimaryKeyPropertyName="Module.ModuleID";
			RelatedEntityPrimaryKeyPropertyName="Account.AccountID";

			// No default item is enabled here, so there is no "0" choice, and Save has no delete
			// path.
			Permission.Factory = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.PermissionType>.Current;
			Permission.Template.IsForceDataBind = true;
			Permission.DataBind();
		}
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			RelatableItems.SelectedItems.Clear();
		}
		/// <summary>
		/// Links this module to the row's account. The permission type is looked up in
		/// PermissionTypeCollection by the parsed ID (1 if non-numeric) instead of being built as a
		/// bare object. Returns null when the save does not succeed.
		/// </summary>
		public override Core.DBO.Entity.Security.AccountPermission SaveBinding(Core.DBO.Entity.Security.ModuleAccountPermissions item)
		{

			Core.DBO.Entity.Security.AccountPermission retVal = new Core.DBO.Entity.Security.AccountPermission();
			retVal.Module = Entity;
			retVal.Account = item.Account;
			int permissionTypeID;
			
			if (!int.TryParse(Permission.SelectedValue, out permissionTypeID))
                permissionTypeID = 1;

			retVal.PermissionType = Core.DBO.Static.PermissionTypeCollection.Instance[permissionTypeID];

            Core.DBO.Entity.Security.AccountPermission returnEntity = null;
            if (retVal.Save().IsSuccess)
                returnEntity = retVal;

			return returnEntity;
		}
		public override void Save()
		{
			Wintellect.PowerCollections.Set<ModuleAccountPermissions> dbAssignedElements = new Set<ModuleAccountPermissions>(GetRelatedDisplayedEntities(null));
			Wintellect.PowerCollections.Set<ModuleAccountPermissions> selectedElements = new Set<ModuleAccountPermissions>(RelatableItems.SelectedItems.Values);

			// Rows that are both ticked and stored are updated, and ticked rows not yet stored are
			// created. Example: 2 stored and 3 ticked, 1 of them stored, with a maximum of 3 give
			// 2 + 2 = 4 > 3, so the error is set and nothing is written.
			Wintellect.PowerCollections.Set<ModuleAccountPermissions> updateElements = selectedElements.Intersection(dbAssignedElements);
			//new elements which should be added to the DB
			Wintellect.PowerCollections.Set<ModuleAccountPermissions> createElements = selectedElements.Difference(updateElements);

			//check row amount
			if (this.MaxRelatedItemsCount.HasValue)
			{
				if ((dbAssignedElements.Count + createElements.Count) > this.MaxRelatedItemsCount)
				{
					ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error, string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.RelatedItemsExceedMessageTemplate, MaxRelatedItemsCount));
					return;
				}
			}

			// The && short-circuits, so a failed create skips all updates. The control is rebound
			// whether or not the writes succeed.
			bool retVal = CreateRelation(createElements) && UpdateRelationState(updateElements);
			ForceDataBind();

			if (retVal)
				ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
			else
				ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error, string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, Core.DBO.Static.GlobalSettingsCollection.Instance.SupportEmailValue));
		}
		/// <summary>
		/// Looks up each stored link by module and account and deletes it. After the first failed
		/// delete, &amp;&amp; stops calling Delete for the remaining rows and the result is false.
		/// Empty input returns true.
		/// </summary>
		protected bool DeleteRelationState(IEnumerable<ModuleAccountPermissions> linksToDelete)
		{
			bool retVal = true;

			foreach (ModuleAccountPermissions item in linksToDelete)
			{
				norteNia.DAL.Queries.Expressions.ICriterion criterion = Expression.And(
                    Expression.Equal("Module.ModuleID", item.ModuleID), Expression.Equal("Account.AccountID", item.Account.AccountID));

				var accountPermission = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.AccountPermission>.Current.GetUniqueResult(criterion);

				retVal = retVal && accountPermission.Delete().IsSuccess;
			}
			return retVal;
		}

		/// <summary>
		/// The selected type is parsed once for all rows (1 if non-numeric). Each stored link for
		/// this module and the row's account gets a PermissionType holding only that ID and is
		/// saved. After the first failed save, &amp;&amp; skips Save for the rest.
		/// </summary>
		protected bool UpdateRelationState(IEnumerable<ModuleAccountPermissions> linksToUpdate)
		{
			bool retVal = true;
			int permissionTypeID;

			if (!int.TryParse(Permission.SelectedValue, out permissionTypeID))
				permissionTypeID = 1;

			foreach (ModuleAccountPermissions item in linksToUpdate)
			{
                norteNia.DAL.Queries.Expressions.ICriterion criteria = Expression.And(
                    Expression.Equal("Module.ModuleID", Entity.ModuleID), Expression.Equal("Account.AccountID", item.Account.AccountID));
				Core.DBO.Entity.Security.AccountPermission update = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Security.AccountPermission>.Current.GetUniqueResult(criteria);
				update.PermissionType = new Core.DBO.Entity.Security.PermissionType();
				update.PermissionType.PermissionTypeID = permissionTypeID;
				retVal = retVal && update.Save().IsSuccess;
			}
			return retVal;
		}

		public override void Refresh()
		{
			// The selection is cleared only while a module is bound.
			if (Entity != null)
				RelatableItems.SelectedItems.Clear();
		}
		/// <summary>
		/// Keeps rows whose Account.AccountID is among the accounts holding an AccountPermission on
		/// this module, ANDed with the default condition when one is given.
		/// </summary>
		protected override norteNia.DAL.Queries.Expressions.ICriterion GetRelatedEntitiesCriterion(norteNia.DAL.Queries.Expressions.ICriterion defaultCondition)
		{
			norteNia.DAL.Queries.SelectQuery subquery;
			norteNia.DAL.Queries.Expressions.ICriterion responseExpression;

			subquery = new norteNia.DAL.Queries.SelectQuery(true);
			subquery.Mapping = norteNia.DAL.MetaData.EntityInfo<Core.DBO.Entity.Security.AccountPermission>.Current;
			subquery.AddColumn(RelatedEntityPrimaryKeyPropertyName);
			subquery.AddWhereClause(Expression.Equal(MainEntityPrimaryKeyPropertyName, this.Entity.PrimaryKeyValue));

			responseExpression = Expression.In("Account.AccountID", subquery);

			if (defaultCondition != null)
				responseExpression = responseExpression.And(defaultCondition);

			return responseExpression;
		}
		/// <summary>
		/// The save and cancel buttons, both bound to this control, are added only when a Buttons
		/// container exists.
		/// </summary>
		protected override void AddActionButtons()
		{
			if (this.Buttons != null)
			{
				ActionButton button = new ActionButton(new SaveAction<Core.DBO.Entity.Security.Module>(this));
				this.Buttons.AddButton(button);

				button = new ActionButton(new CancelPermissionEditAction<Core.DBO.Entity.Security.Module>(this));
				this.Buttons.AddButton(button);
			}
		}
	}
}
