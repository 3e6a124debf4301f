using System;

using norteNia.Core.Security;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using System.Linq.Expressions;
using norteNia.DAL.Queries.Expressions;
using System.Web;
using System.Web.UI;
using Core.Web.Constants.UI;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Config;

namespace Core.Web.Objects.Actions
{
    /// <summary>
    /// Add item action for listing, which is parametrized by two types: parent (P) and children (C) types.
    /// Action is available if in storage CrudBean with current item of type P exists.
    /// </summary>
    /// <typeparam name="P">Parent type</typeparam>
    /// <typeparam name="C">Children type</typeparam>
    public class NewChildOnChildrenListingAction<P, C> : NewAction<C> 
        where P: class, IBusinessObject, new()
        where C: class, IBusinessObject, new()
    {
        /// <summary>
        /// The child title is handed to NewAction to build the action's label text.
        /// </summary>
        public NewChildOnChildrenListingAction(IManagementController controller, string childEntityTitle)
            : base(controller, childEntityTitle)
        {
            // Adding children needs at least Editor permission.
            MinimalPermissionLevel = PermissionTypes.Write;
        }

        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                    return false;
                P current = Global.EntityStorage.GetBean<P>().CurrentItem;
                // Hidden unless the parent is saved and has a key. A parent that is new or has no
                // key cannot yet own children.
                return current != null && !current.IsNew && current.PrimaryKeyValue != null;
            }
        }
    }
}
