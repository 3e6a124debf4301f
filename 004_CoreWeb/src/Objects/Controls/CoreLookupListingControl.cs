/*
 * Listing shown inside a popup for picking an item. Parameters passed by the popup preselect the
 * active item and supply a filter condition applied before each fetch. Clicking a row loads that
 * item by its key, stores it back in the parameters, closes the popup on the client and fires its
 * closed event.
 */
using System;
using System.Linq;
using norteNia.BLL.Controls;
using Core.Web.Admin.PageElements;
using norteNia.DAL.BusinessObjects;
using Core.Web.Admin.Controls.Popup;
using norteNia.Core.EventArguments;
using Core.Web.Admin.Controls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls
{
    public class CoreLookupListingControl<T> : CoreListingControl<T>, IPopupInnerControl where T : class, IBusinessObject, new()
    {
        public IPopupContainer ParentWindow
        {
            get;
            set;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            Grid.ItemClicked += GridItemClicked;
            
            if (ParentWindow != null && ParentWindow.Parameters.ContainsKey(Lookup.SelectedValueKey))
            {
                Grid.ActiveItem = ParentWindow.Parameters[Lookup.SelectedValueKey] as T;
            }

            Grid.DataRetriving += DataRetrivingHandler;
        }

        public override void DataBind()
        {
            base.DataBind();
            
            // Binding always fetches grid data as well.
            Grid.RetrieveData();
        }

        protected virtual void DataRetrivingHandler(object sender, EventArgs e)
        {
            if (ParentWindow != null && ParentWindow.Parameters.ContainsKey(Lookup.ConditionKey))
            {
                // A condition of another type ends up as null because of the cast.
                Grid.DefaultCondition = ParentWindow.Parameters[Lookup.ConditionKey] as norteNia.DAL.Queries.Expressions.ICriterion;
            }
        }

        protected virtual void GridItemClicked(object sender, EventArgs<T> e)
        {
            if (ParentWindow != null)
            {
                ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.CloseLookupScriptName, ParentWindow.ShowHideReference);

                // The stored item is fetched by primary key through the factory, not taken from
                // the clicked instance.
                ParentWindow.Parameters[Lookup.SelectedValueKey] = Factory<T>.Current.GetByID(e.Item.PrimaryKeyValue);
                ParentWindow.FireClosedEvent();
            }
        }

    }
}
