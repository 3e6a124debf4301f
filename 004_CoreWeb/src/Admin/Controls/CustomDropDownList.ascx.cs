/*
 * Drop-down whose options come from a caller-supplied string dictionary rather than a data source.
 * The selected item is kept in step with PropertyValue both when the list binds and when a
 * postback arrives.
 */
namespace Core.Web.Admin.Controls {
    using Core.Web.Objects.Controls;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Web.UI.WebControls;
    using DropDownList = Core.Web.Objects.Controls.DropDownList;

    public class CustomDropDownList :DropDownList {
        private Dictionary<string, string> customList;

        public Dictionary<string,string> CustomList {
            get { return customList; }
            set { customList = value; }
        }
        
        /// <summary>
        /// Items are rebuilt only on first load, when the list is empty, or when the template
        /// forces a bind; a disabled list keeps its current items. Each key becomes the shown text
        /// and each value the submitted value, so {"Yes":"1"} produces an option with text Yes and
        /// value 1. CustomList must already be assigned before an enabled bind reaches the loop.
        /// </summary>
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
        /// A null PropertyValue leaves the selection as it is. A value that is not among the items
        /// selects the default item and clears PropertyValue to null.
        /// </summary>
        protected override void SetSelectedValue() {
            if (PropertyValue != null) {
                if (Items.FindByValue(PropertyValue.ToString()) != null) {
                    SelectedValue = PropertyValue.ToString();
                }
                else {
                    SelectedValue = DefaultItemValue;
                    PropertyValue = null;
                }
            }
        }

        /// <summary>
        /// Copies the posted selection into PropertyValue as a string.
        /// </summary>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            bool valueChanged = base.LoadPostData(postDataKey, postCollection);
            PropertyValue = SelectedValue;
            return valueChanged;
        }
    }
}
