/*
 * Edits a Supplier. On init the stock period drop-down is given the StockPeriod factory as its
 * source, ordered by OrderNumber. For a new supplier, pre-render registers a client script built
 * from the URL autocomplete template. The script receives selectors for the title box and the URL
 * box, built by JSHelper.IdSelector from their client IDs. Other fields use the base editor's
 * behaviour.
 */
using System;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants;
using Core.Web.Objects.Utility.JSHelpers;

namespace Core.Web.Admin.Controls.Editor
{
    public class SupplierEditor : Core.Web.Objects.Controls.BeanEditorControl<Supplier>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected Core.Web.Objects.Controls.TextBox Title;
        protected Core.Web.Objects.Controls.FieldView UrlFieldView;
        protected Core.Web.Objects.Controls.TextBox UrlField;
        protected Core.Web.Objects.Controls.FieldView ContactNameFieldView;
        protected Core.Web.Objects.Controls.TextBox ContactName;
        protected Core.Web.Objects.Controls.FieldView ContactPhoneFieldView;
        protected Core.Web.Objects.Controls.TextBox ContactPhone;
        protected Core.Web.Objects.Controls.FieldView EmailFieldView;
        protected Core.Web.Objects.Controls.TextBox Email;
        protected Core.Web.Objects.Controls.FieldView StockPeriodFieldView;
        protected Core.Web.Objects.Controls.DropDownList StockPeriod;
        protected Core.Web.Objects.Controls.FieldView NotesFieldView;
        protected Core.Web.Objects.Controls.TextBox Notes;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            StockPeriod.Factory = Factory<StockPeriod>.Current;
            // Items are ordered by their OrderNumber field rather than by their display text.
            StockPeriod.OrderField = "OrderNumber";
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Only a new supplier gets the title-to-URL script. When an existing supplier is
            // edited, its two boxes are not linked.
            if(Entity != null &&  Entity.IsNew)
            {
                // The script key is a fixed configured value, not tied to a client ID, so one
                // registration serves this editor on the page.
                ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.UrlAutoCompleteScript, 
                                                          string.Format(Config<JSConstants>.Current.UrlAutoCompleteScriptTemplate, 
                                                                        JSHelper.IdSelector(Title.ClientID), 
                                                                        JSHelper.IdSelector(UrlField.ClientID)));
            }
        }
    }
}
