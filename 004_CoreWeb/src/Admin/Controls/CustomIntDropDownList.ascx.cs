/*
 * Same dictionary-fed drop-down as CustomDropDownList, except that PropertyValue is always stored
 * as an int. Every assignment is parsed with int.TryParse, which turns unparsable text into 0. A
 * value that is not among the options resets the property to 0.
 */
namespace Core.Web.Admin.Controls {
    using Core.Web.Objects.Controls;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Web.UI.WebControls;
    using DropDownList = Core.Web.Objects.Controls.DropDownList;

    public class CustomIntDropDownList :DropDownList {
        private Dictionary<string, string> customList;

        public Dictionary<string,string> CustomList {
            get { return customList; }
            set { customList = value; }
        }

        public override void DataBind() {
            if (!Page.IsPostBack || IsEmpty || Template.IsForceDataBind) {
                if (Enabled) {
                    Items.Clear();
                    if (DefaultItemEnabled) {
                        Items.Add(new ListItem(DefaultItemText, DefaultItemValue));
                    }
                    foreach(KeyValuePair<string,string> item in customList){
                        Items.Add(new ListItem(item.Key,item.Value));
                    }
                    SetSelectedValue();
                }
            }
        }

        /// <summary>
        /// Setting PropertyValue calls this method again, so the Equals guard ends the cycle. For
        /// example, PropertyValue = "7" with no "7" option stores 7, selects the default item and
        /// sets 0. That call stores 0 and re-enters here; if "0" is also missing, Equals(0, 0)
        /// holds and nothing more is assigned.
        /// </summary>
        protected override void SetSelectedValue() {
            if (PropertyValue != null) {
                if (Items.FindByValue(PropertyValue.ToString()) != null) {
                    SelectedValue = PropertyValue.ToString();
                }
                else {
                    SelectedValue = DefaultItemValue;
                    if (!Equals(PropertyValue, 0)) {
                        PropertyValue = 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// The value must not be null, because ToString is called on it. "12" is stored as 12,
        /// while "abc" or "" is stored as 0. The selection is then re-synchronised at once.
        /// </summary>
        public override object PropertyValue {
            get {
                return base.PropertyValue;
            }
            set {
                int valueInt;

                int.TryParse(value.ToString(), out valueInt);
                base.PropertyValue = valueInt;
                SetSelectedValue();
            }
        }

        /// <summary>
        /// The posted selection is a string; passing it through the setter stores it as an int.
        /// </summary>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            bool valueChanged = base.LoadPostData(postDataKey, postCollection);
            PropertyValue = SelectedValue;
            return valueChanged;
        }
    }
}
