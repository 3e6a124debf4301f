/*
 * Provides a postcode text box that queries an address search service and passes a chosen address
 * to related controls. A search postback runs FindPostcode, which stores the result and shows a
 * browser alert when nothing matches or the request fails. A "Select" postback carrying an id
 * fetches that address, raises AddressFound and fills each non-null related control. Both handlers
 * do nothing when UseAddressService is false or no service is set. The renderer must implement
 * IPostcodeLookupRenderer and is given a reference back to this control.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using norteNia.BLL.Controls.Renderers;
using norteNia.BLL.Address;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Controls.Renderers;
using norteNia.Core.EventArguments;

namespace norteNia.BLL.Controls
{
    public class PostcodeLookup : BaseControl
    {
        private TextBox postcodeBox;
        private IAddressSearchResult fetchedResults;
        private ICollection<IAddressControl> relatedControls = new List<IAddressControl>();
        private IAddressSearchService addressService;
        private bool useAddressService = true;
        public event EventHandler<EventArgs<IAddress>> AddressFound;

        public TextBox PostcodeBox
        {
            get
            {
                // Created lazily through the overridable factory, so PropertyName can be set
                // before OnInit adds the same box to Controls.
                if (postcodeBox == null)
                    postcodeBox = CreateTextBox();
                return postcodeBox;
            }
        }

        public ICollection<IAddressControl> RelatedControls
        {
            get { return relatedControls; }
            set { relatedControls = value; }
        }

        public IAddressSearchService AddressService
        {
            get { return addressService; }
            set { addressService = value; }
        }

        public IAddressSearchResult FetchedResults
        {
            get { return fetchedResults; }
        }

        public string PropertyName
        {
            get { return PostcodeBox.Template.PropertyName; }
            set { PostcodeBox.Template.PropertyName = value; }
        }

        public override IControlRenderer Renderer
        {
            set
            {
                var postcodeLookupRenderer = value as IPostcodeLookupRenderer;
                // Any other renderer type is rejected before the base assignment, so an
                // incompatible renderer is never stored.
                if (postcodeLookupRenderer == null)
                    throw new ArgumentException("Renderer for PostcodeLookup should implement IPostcodeLookupRenderer.");
                postcodeLookupRenderer.Postcode = this;
                base.Renderer = value;
            }
        }

        public bool UseAddressService
        {
            get { return useAddressService; }
            set { useAddressService = value; }
        }

        public void FindPostcode(Dictionary<string, string> args)
        {
            if (!UseAddressService || AddressService == null)
                return;
            // Each search replaces the previous result, which FetchedResults exposes.
            fetchedResults = AddressService.FindAddress(PostcodeBox.Text);
            // Success with zero entries and a failed request both alert; a failure shows the
            // service description, JavaScript-string-encoded so quotes in it cannot break the
            // alert call.
            if (AddressRequestResult.Success.Equals(fetchedResults.RequestResult))
            {
                if (fetchedResults.Entries.Count == 0)
                    ClientScriptManager.RegisterStartUpScript("notes", "alert('No matching items found.');");
            }
            else
                ClientScriptManager.RegisterStartUpScript("notes", string.Format("alert('{0}');", System.Web.HttpUtility.JavaScriptStringEncode(fetchedResults.Description)));
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(PostcodeBox);
            AddHandler(actions.Search, FindPostcode);
            // The pattern captures the word characters after "Select" as "id"; for example, the
            // argument "SelectAB12" yields id "AB12".
            AddHandler("Select(?<id>\\w+)", PostBackEventHandler);
        }

        protected void PostBackEventHandler(Dictionary<string, string> args)
        {
            // A request without an id is ignored.
            if (!args.ContainsKey("id"))
                return;
            if (!UseAddressService || AddressService == null)
                return;
            string id = args["id"];
            IAddress address = AddressService.GetAddress(id);
            if (address != null)
            {
                // The event fires before related controls are filled.
                FireAddressFound(address);
                foreach (IAddressControl relatedControl in relatedControls)
                {
                    if (relatedControl != null)
                        relatedControl.FillData(address);
                }
            }
            else
                ClientScriptManager.RegisterStartUpScript("notes", "alert('No matching items found.');");
        }

        private void FireAddressFound(IAddress address)
        {
            var handler = AddressFound;
            if (handler != null)
                handler(this, new EventArgs<IAddress>(address));
        }

        /// <summary>
        /// Overridable so subclasses can supply a different text box; PostcodeBox calls it on first
        /// access only.
        /// </summary>
        protected virtual TextBox CreateTextBox()
        {
            return new TextBox();
        }
    }
}
