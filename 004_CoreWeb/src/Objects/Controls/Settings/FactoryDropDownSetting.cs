/*
 * Drop-down that edits a string site setting, mapping it either to a list value or to a bound
 * business object. When SettingPropertyName is empty, the stored string is the selected value
 * itself. Otherwise it is that named property of the selected object, and loading picks the first
 * bound object whose property text matches. The setting is kept in session between postbacks and
 * written back by Save.
 */
namespace Core.Web.Objects.Controls.Settings
{
    using System.Collections.Generic;
    using System.Linq;
    using norteNia.Core.Commands;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Entity.SiteOptions;
    using Core.DBO.Static;

    public class FactoryDropDownSetting : DropDownList, ISettingControl
    {
        #region Properties

        public string SessionKey
        {
            get { return GlobalSettings.GetName(typeof(GlobalSettings), SettingReference) + Config<Constants.SessionKeys>.Current.SettingSessionKey; }
        }

        public new  Setting<string> Setting
        {
            get { return Page.Session[SessionKey] as Setting<string>; }
            set
            {
                Page.Session[SessionKey] = value;
                // With no setting, the default item is selected when one is enabled; otherwise the
                // selection is left alone.
                if (value != null)
                {
                    SetSettingValue(value.Value);
                }
                else
                {
                    if (DefaultItemEnabled)
                    {
                        SetSettingValue(DefaultItemValue);
                    }
                }
            }
        }

        ISetting ISettingControl.Setting
        {
            get { return Setting; }
        }

        public GlobalSettings SettingReference { get; set; }

        public string SettingPropertyName { get; set; }

        #endregion


        public FieldView BuildFieldView()
        {
            FieldView fieldView = new FieldView() { ID = ID + "View", InputToDisplay = this};
            return fieldView;
        }


        public CommandResultInfo Save()
        {
            Setting.Value = GetSettingValue();
            return Setting.Save();
        }

        public override void DataBind()
        {
            base.DataBind();
            // Items are bound before the setting is applied, so the selection made through the
            // Setting setter lands on a filled list.
            if (Template.IsForceDataBind || !Page.IsPostBack)
            {
                Setting = GlobalSettingsCollection.Instance.GetSetting<string>(SettingReference);
            }

            if (Setting != null)
            {
                Template.DisplayName = Setting.Title;
            }
        }
        /// <summary>
        /// Example: with SettingPropertyName "Code" and a selected object whose Code is 7, this
        /// returns "7". A null property gives null, and a selection that is not a business object
        /// falls back to SelectedValue.
        /// </summary>
        private string GetSettingValue()
        {
            if (string.IsNullOrEmpty(SettingPropertyName))
            {
                return SelectedValue;
            }
            IBusinessObject businessObject = PropertyValue as IBusinessObject;
            if (businessObject == null)
            {
                return SelectedValue;
            }
            object property = businessObject.GetProperty(SettingPropertyName);
            if (property == null)
            {
                return null;
            }
            return property.ToString();
        }

        /// <summary>
        /// The reverse of GetSettingValue: given a property name and a business-object data source,
        /// it selects the matching object. Otherwise it passes the string through as the value.
        /// </summary>
        private void SetSettingValue(string value)
        {
            if (string.IsNullOrEmpty(SettingPropertyName))
            {
                PropertyValue = value;
                return;
            }
            IEnumerable<IBusinessObject> dataSource = DataSource as IEnumerable<IBusinessObject>;
            if (dataSource == null)
            {
                PropertyValue = value;
                return;
            }
            // FirstOrDefault yields null when the stored value matches none of the bound items.
            var businessObject = dataSource.Where(businessObj => CheckBusinessObject(businessObj, value)).FirstOrDefault();
            PropertyValue = businessObject;

        }

        /// <summary>
        /// Compares the property's text to the stored string exactly; an object whose property is
        /// null never matches.
        /// </summary>
        private bool CheckBusinessObject(IBusinessObject businessObject, string value)
        {
            object property = businessObject.GetProperty(SettingPropertyName);
            if (property == null)
            {
                return false;
            }
            return property.ToString() == value;
        }
    }
}
