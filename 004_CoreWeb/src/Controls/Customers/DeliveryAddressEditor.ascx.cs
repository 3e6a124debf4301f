/*
 * Edits one delivery Address. CustomerDetailsForm sets its Entity and calls its Validate,
 * FillEntity and Save. Its set-up mirrors the billing set-up there: the address editors get the
 * delivery-address name before base.OnInit, the AddressAsText option decides which editor is used,
 * and the postcode look-up is linked to the address controls.
 */
using System;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Regions;

namespace Core.Web.Controls.Customers
{
    public partial class DeliveryAddressEditor : BeanEditorControl<Address>
    {
        protected static bool IsAddressAsText
        {
            get { return SiteOptionsCollection.Instance.CheckOption( SiteOptions.AddressAsText ); }
        }

        protected override void OnInit( System.EventArgs e )
        {
            AddressFields.ControlName = Config<AddressConfig>.Current.DeliveryAddress;
            AddressLists.ControlName = Config<AddressConfig>.Current.DeliveryAddress;

            base.OnInit( e );

            // With AddressAsText on, the text fields are shown and saved; with it off, the lists
            // are.
            AddressLists.Visible = !IsAddressAsText;
            AddressLists.IsForSave = !IsAddressAsText;
            AddressFields.Visible = IsAddressAsText;
            AddressFields.Template.IsForSave = IsAddressAsText;

            InitializePostcode();
        }

        /// <summary>
        /// The postcode look-up fills the address lines and the town of this editor.
        /// </summary>
        private void InitializePostcode()
        {
            PostcodeField.UseAddressService = SiteOptionsCollection.Instance.IsAddressServiceEnabled;
            PostcodeField.Renderer = new Objects.Controls.Renderers.PostcodeLookupFrontRenderer();
            PostcodeField.RelatedControls.Add( AddressLists );
            PostcodeField.RelatedControls.Add( AddressFields );
            PostcodeField.RelatedControls.Add( AddressField );
            PostcodeField.RelatedControls.Add( Address2Field );
            PostcodeFieldView.InputToDisplay = PostcodeField.PostcodeBox;
        }
    }
}
