/*
 * Drop-down input for a county that keeps the chosen county in view state under a key built from
 * the control's client ID and a configured suffix, so the choice survives postbacks. FillData
 * resolves the county from an address, stores it and only then raises the filled event. OnInit
 * points the list at the County factory once base initialisation has run.
 */
namespace Core.Web.Objects.Controls.Region
{
    using Core.DBO.Entity.Regions;
    using norteNia.BLL.Address;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;

    public class CountyDropDownList : AddressDropDownList, ICountyInput
    {
        public string ValueViewStateKey
        {
            // The client ID makes the key differ between two such controls on one page, so they
            // never overwrite each other's stored county.
            get { return ClientID + Config<Constants.SessionKeys>.Current.Value; }
        }

        public norteNia.BLL.Address.ICounty County
        {
            get { return ViewState[ValueViewStateKey] as norteNia.BLL.Address.ICounty; }
            set
            {
                ViewState[ValueViewStateKey] = value;
                PropertyValue = value;
            }
        }

        public void FillData(IAddress address)
        {
            County = Utility.AddressUtility.GetOrCreateCounty(address);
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
            Factory = Factory<County>.Current as IFactory;
        }
    }
}
