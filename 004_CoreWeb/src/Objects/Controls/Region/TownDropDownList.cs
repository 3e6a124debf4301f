/*
 * Drop-down input for a town that keeps the chosen town in view state under a key built from the
 * control's client ID and a configured suffix, so the choice survives postbacks. FillData resolves
 * the town from an address, stores it and then raises the filled event. OnInit points the list at
 * the Town factory after base initialisation.
 */
namespace Core.Web.Objects.Controls.Region
{
    using Core.DBO.Entity.Regions;
    using norteNia.BLL.Address;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;

    public class TownDropDownList : AddressDropDownList, ITownInput
    {
        public string ValueViewStateKey
        {
            get { return ClientID + Config<Constants.SessionKeys>.Current.Value; }
        }

        public norteNia.BLL.Address.ITown Town
        {
            get { return ViewState[ValueViewStateKey] as norteNia.BLL.Address.ITown; }
            set
            {
                ViewState[ValueViewStateKey] = value;
                // The PropertyValue override writes the same view state entry again, so setting
                // either property keeps both in step.
                PropertyValue = value;
            }
        }

        public void FillData(IAddress address)
        {
            Town = Utility.AddressUtility.GetOrCreateTown(address);
            FireFilledEvent();
        }

        public override object PropertyValue
        {
            set
            {
                base.PropertyValue = value;
                ViewState[ValueViewStateKey] = value;
            }
        }
        
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            Factory = Factory<Town>.Current as IFactory;
        }
    }
}
