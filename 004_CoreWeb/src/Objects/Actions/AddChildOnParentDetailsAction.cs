using System.Collections.Generic;

using norteNia.Core.Security;

using norteNia.DAL.Queries.Expressions;

using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions
{
    /// <summary>
    /// Adds a new link to a parent entity details. On the click the user is
    /// redirected to the page creating a new child entity.
    /// </summary>
    public abstract class AddChildOnParentDetailsAction<P, C>
        : NavigationAction
        where P : class, IBusinessObject, new()
        where C : class, IBusinessObject, new()
    {

        #region Constructors

        public AddChildOnParentDetailsAction(
            IActionDescription actionDescription, IManagementController controller)
            : base(actionDescription, controller)
        {
            // Creating a child requires at least Edit permission.
            MinimalPermissionLevel = PermissionTypes.Write;
        }

        public AddChildOnParentDetailsAction(IManagementController controller)
            : base(controller)
        {
            MinimalPermissionLevel = PermissionTypes.Write;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Make action visible if the entity exist in entity the storage and its primary
        /// key matches to current action context entity ID.
        /// </summary>
        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                {
                    return false;
                }

                // Shown only on the details of a saved parent whose key matches the entity ID in
                // the URL. New or mismatched entities hide the link.
                P parent = Global.EntityStorage.GetBean<P>().CurrentItem;

                if (parent != null)
                {
                    return !parent.IsNew && parent.PrimaryKeyValue.HasValue && parent.PrimaryKeyValue == UrlContext.EntityID;
                }

                return false;
            }
        }

        #endregion


        #region Methods

        public override void DoAction()
        {
            // EntityID.Value throws when the URL has no entity ID, so this relies on the action
            // being visible only when it has one.
            IEnumerable<KeyValuePair<System.Type, int>> parentIDs = CombineParents(
                UrlContext.ParentEntityIDs, UrlContext.EntityType, UrlContext.EntityID.Value);

            string url = UrlBuilder.GetClientNewUrl(typeof(C), parentIDs);
            GoToPage(url);
        }

        /// <summary>
        /// Copies the incoming parents, so the caller's sequence is never changed. Example: [(A,5)]
        /// plus (B,12) gives [(A,5),(B,12)].
        /// </summary>
        private static IEnumerable<KeyValuePair<System.Type, int>> CombineParents(
            IEnumerable<KeyValuePair<System.Type, int>> parentEntityIDs, System.Type newParentType, int newParentID)
        {

            List<KeyValuePair<System.Type, int>> newParents;
            if (parentEntityIDs != null)
            {
                newParents = new List<KeyValuePair<System.Type, int>>(parentEntityIDs);
            }
            else
            {
                newParents = new List<KeyValuePair<System.Type, int>>();
            }

            //Add current context entity data (for nested controllers this entity is also a parent)
            newParents.Add(new KeyValuePair<System.Type, int>(newParentType, newParentID));

            return newParents;
        }

        #endregion

    }


}
