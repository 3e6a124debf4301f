/*
 * Edits a Currency through the shared bean editor. Only the insert-space checkbox is mapped by
 * hand, because the entity stores a count, SpacesNumber, rather than a flag. The box is set from
 * that count on the first request, and SetExtendedValues writes it back as 1 or 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.Currencies;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Editor
{
    public class CurrencyEditor : BeanEditorControl<Currency>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView CodeFieldView;
        protected Core.Web.Objects.Controls.TextBox CodeTextBox;
        protected Core.Web.Objects.Controls.FieldView NameFieldView;
        protected Core.Web.Objects.Controls.TextBox NameTextBox;
        protected Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected Core.Web.Objects.Controls.TextBox DescriptionTextBox;
        protected Core.Web.Objects.Controls.FieldView CurrensySymbolFieldView;
        protected Core.Web.Objects.Controls.TextBox CurrensySymbolTextBox;
        protected Core.Web.Objects.Controls.FieldView SymbolIsBeforeValueFieldView;
        protected Core.Web.Objects.Controls.CheckBox SymbolIsBeforeValueCheckBox;
        protected Core.Web.Objects.Controls.FieldView InsertSpaceFieldView;
        protected Core.Web.Objects.Controls.CheckBox InsertSpaceCheckBox;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only on the first request. On postback the checkbox keeps the user's posted choice
            // instead of being reset from the stored count.
            if (!Page.IsPostBack)
                InsertSpaceCheckBox.Checked = Entity.SpacesNumber > 0;
        }

        protected override void SetExtendedValues()
        {
            // Any positive count collapses to 1. A stored SpacesNumber of 3 shows ticked and is
            // saved back as 1.
            Entity.SpacesNumber = InsertSpaceCheckBox.Checked ? 1 : 0;
        }

    }
}
