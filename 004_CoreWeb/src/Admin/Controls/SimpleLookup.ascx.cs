/*
 * Wraps a popup that hosts another control for picking a value. When the popup closes carrying a
 * selected value in its parameters, that value is stored in control state. SelectedItemChanged is
 * raised when the value differs from the stored one, and the client scripts are then updated.
 * ShowHideReference lets other controls open the popup from the browser.
 */
namespace Core.Web.Admin.Controls {
    using Core.Web.Admin.Controls.Popup;
    using norteNia.Controls;
    using norteNia.Core.Config.Constants;
    using System;

    public class SimpleLookup : BaseControl {
        protected CustomPopup LookupPopup;

        public event EventHandler SelectedItemChanged;

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            LookupPopup.Closed += LookupPopup_Closed;
        }

        /// <summary>
        /// A popup closed without the selected-value key leaves the stored value and the scripts
        /// untouched.
        /// </summary>
        private void LookupPopup_Closed(object sender, EventArgs e) {
            if (LookupPopup.Parameters.ContainsKey(Lookup.SelectedValueKey)) {
                SelectedValue = LookupPopup.Parameters[Lookup.SelectedValueKey];
                ClientScriptManager.Update();
            }
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null to invoke.
        /// </summary>
        public void FireSelectedItemChanged() {
            EventHandler handler = SelectedItemChanged;
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
        }

        public string InnerControlVirtualPath {
            get { return LookupPopup.InnerControlVirtualPath; }
            set { LookupPopup.InnerControlVirtualPath = value; }
        }
        /// <summary>
        /// The value is kept under the configured key through StateContainsItem, LoadItem and
        /// SaveItem, and reads as null when absent. The setter compares with object !=, which is
        /// reference equality: two equal strings or boxed numbers held in different objects still
        /// count as a change and raise the event.
        /// </summary>
        public object SelectedValue {
            get {
                object value = null;
                if (StateContainsItem<object>(Config<Constants.SessionKeys>.Current.Value)) {
                    value = LoadItem<object>(Config<Constants.SessionKeys>.Current.Value);
                }
                return value;
            }
            set {
                object oldValue = null;
                if (StateContainsItem<object>(Config<Constants.SessionKeys>.Current.Value)) {
                    oldValue = LoadItem<object>(Config<Constants.SessionKeys>.Current.Value);
                }
                if (oldValue != value) {
                    SaveItem<object>(Config<Constants.SessionKeys>.Current.Value, value);
                    FireSelectedItemChanged();
                }
            }
        }
        /// <summary>
        /// Client-side script reference that toggles the popup, used as a button's OnClick.
        /// </summary>
        public string ShowHideReference {
            get { return LookupPopup.ShowHideReference; }
        }
        public System.Web.UI.Control InnerControl {
            get { return LookupPopup.InnerControl; }
        }
    }
}
