/*
 * Edits a Town. The county box autocompletes from CountyService, which is registered on init under
 * the box's service key, and the county field view shows that box as its input.
 */
using System;
using Core.DBO.Service.Regions;

namespace Core.Web.Admin.Controls.Editor
{
    public class TownEditor : Core.Web.Objects.Controls.BeanEditorControl<Core.DBO.Entity.Regions.Town>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView NameFieldView;
        protected Core.Web.Objects.Controls.TextBox Name;
        protected Core.Web.Objects.Controls.FieldView CountyFieldView;
        protected Lookup CountyLookup;
        protected Core.Web.Objects.Controls.AutoCompleteTextBox CountyField;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ApplicationInstance.AutoCompleteProvider.RegisterService(CountyField.ServiceKey, CountyService.Instance);
            CountyFieldView.InputToDisplay = CountyField;
        }
    }
}
