using System.Collections.Generic;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions
{

    /// <summary>
    /// Adds a new link to a parent entity details. On the click the user is
    /// redirected to the listing of the child entities.
    /// </summary>
    public abstract class ViewChildrenAction<P, C>
        : NavigationAction
        where P : class, IBusinessObject, new()
        where C : class, IBusinessObject, new()
    {

        #region Constructors

        public ViewChildrenAction(IActionDescription actionDescription, IManagementController controller) :
            base(actionDescription, controller)
        { }

        public ViewChildrenAction(IManagementController controller) :
            base(controller)
        {}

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

                // Visible only on a saved parent whose key matches the URL entity ID, so the
                // listing always has a real parent.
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
            // EntityID.Value throws without an ID in the URL, and the Visible check is what
            // guarantees one is present.
            IEnumerable<KeyValuePair<System.Type, int>> parentIDs = CombineParents(
                UrlContext.ParentEntityIDs, UrlContext.EntityType, UrlContext.EntityID.Value);

            string url = UrlBuilder.GetClientListingUrl(typeof(C), parentIDs);
            GoToPage(url);
        }

        /// <summary>
        /// Builds a new list, leaves the input untouched, and adds the current entity as the last
        /// parent. Example: null plus (A,3) gives [(A,3)].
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
