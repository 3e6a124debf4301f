/*
 * Provides a country dropdown that keeps the selected ICountry in ViewState under ClientID plus a
 * configured suffix. Setting either Country or PropertyValue stores the value, so the Country
 * getter returns whichever was set last. FillData resolves a country from an address and then
 * raises Filled.
 */
using System;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Regions;
using Core.Web.Constants;
using Core.Web.Objects.Utility;
using norteNia.BLL.Address;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls.Region
{
    public class CountryDropDownList : AddressDropDownList, ICountryInput
    {
        public string ValueViewStateKey
        {
            get
            {
                // The key includes ClientID, so each instance on a page stores its value under its
                // own entry.
                return String.Concat(ClientID, Config<SessionKeys>.Current.Value);
            }
        }

        public ICountry Country
        {
            get
            {
                return ViewState[ValueViewStateKey] as ICountry;
            }
            set
            {
                // The PropertyValue override writes the same ViewState entry again, so both
                // setters keep it in step.
                ViewState[ValueViewStateKey] = value;
                PropertyValue = value;
            }
        }

        public void FillData(IAddress address)
        {
            Country = AddressUtility.GetOrCreateCountry(address);
            FireFilledEvent();
        }

        /// <summary>
        /// Only the setter is overridden; reads go through the base getter.
        /// </summary>
        public override object PropertyValue
        {
            set
            {
                base.PropertyValue = value;
                ViewState[ValueViewStateKey] = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Countries are bound in OrderNumber order.
            Factory = Factory<Core.DBO.Entity.Regions.Country>.Current;
            OrderField = "OrderNumber";
        }
    }
}
