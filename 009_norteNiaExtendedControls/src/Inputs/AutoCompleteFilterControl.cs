/*
 * Turns the autocomplete into a list filter. On init it restores the raw typed text from session
 * before the base class builds its child controls, and it can save or clear that text under
 * ClientID plus the filters config ValueSessionKey. FilterExpression turns the resolved value into
 * an equality criterion on FilterPropertyName. At prerender the title is filled from EntityConfig
 * field strings and a colon suffix is added.
 */
using System;
using System.Web;

using norteNia.BLL.Web;

using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;

using norteNia.Core.Config.Constants;

using norteNia.Controls.Inputs;
using norteNia.Controls.Inputs.Common;
using norteNia.Controls;
using norteNia.Controls.Filters;

using System.Web.UI;

namespace norteNia.ExtendedControls.Inputs
{
    /// <summary>
    /// Autocomplete filter control.
    /// </summary>
    public abstract class AutoCompleteFilterControl : AutoCompleteControl, 
        IFilterControl, IValidator
    {
        #region Private members
        /// <summary>
        /// Set directly or replaced at prerender from EntityConfig when TitleKey is found.
        /// </summary>
        private string title;
        private string filterPropertyName;
        private string searchReference;
        #endregion

        #region Public members

        #region IFilterControl Members

        /// <summary>
        /// Gets or sets title.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Full name of the property the filter should be applied to.
        /// </summary>
        public string FilterPropertyName
        {
            get { return filterPropertyName; }
            set { filterPropertyName = value; }
        }

        /// <summary>
        /// Gets filter expression.
        /// </summary>
        public ICriterion FilterExpression
        {
            get
            {
                object obj = PropertyValue;
                // PropertyValue is read twice here, so the session list is scanned twice.
                IBusinessObject bizObj = PropertyValue as IBusinessObject;
                // When the template names a property, the filter compares that property instead of
                // the whole object; e.g. Template.PropertyName "Id" on an item with Id 5 gives
                // Equal(FilterPropertyName, 5).
                if (!String.IsNullOrEmpty(Template.PropertyName) && bizObj != null)
                {
                    obj = bizObj.GetProperty(Template.PropertyName);
                }
                if (obj != null && !String.IsNullOrEmpty(FilterPropertyName))
                {
                    return Expression.Equal(FilterPropertyName, obj);
                }
                // Null means no criterion: nothing resolved, or FilterPropertyName unset.
                return null;
            }
        }

        /// <summary>
        /// Loads filter expression.
        /// </summary>
        public void LoadFilterExpression()
        {
            // Get value
            object filterExpressionVlaue = HttpContext.Current.Session[ClientID + Config<norteNia.Controls.Filters.FiltersConfig>.Current.ValueSessionKey];

            // Apply to the input control
            if (filterExpressionVlaue != null)
            {
                // Only the raw text is restored; mapping it to an object happens later through
                // PropertyValue and the session item list.
                Input.PropertyValue = filterExpressionVlaue;
            }
        }

        /// <summary>
        /// Save filter expression.
        /// </summary>
        public void SaveFilterExpression()
        {
            // Saves the typed text, not the resolved object.
            HttpContext.Current.Session[ClientID + Config<norteNia.Controls.Filters.FiltersConfig>.Current.ValueSessionKey] = Input.PropertyValue;
        }

        /// <summary>
        /// Clear filter expression.
        /// </summary>
        public void ClearFilterExpression()
        {
            HttpContext.Current.Session[ClientID + Config<norteNia.Controls.Filters.FiltersConfig>.Current.ValueSessionKey] = null;
            // Empties the text directly rather than calling Clear, so the session item list is
            // left as it is.
            Input.PropertyValue = string.Empty;
        }
        #endregion

        /// <summary>
        /// Search reference.
        /// </summary>
        public string SearchReference
        {
            get { return searchReference; }
            set { searchReference = value; }
        }

        /// <summary>
        /// Entity configuration for the managed entity.
        /// </summary>
        public IBaseEntityConfig EntityConfig { get; set; }

        /// <summary>
        /// Caption key used to look up for translation.
        /// </summary>
        public string TitleKey { get; set; }

        /// <summary>
        /// Defines if need to render ':' after title.
        /// </summary>
        public bool RenderColons
        {
            get { return renderColons; }
            set { renderColons = value; }
        }
        #endregion

        #region Private members
        private bool renderColons = true;
        #endregion

        #region Override
        protected override void OnInit(System.EventArgs e)
        {
            // Runs before base.OnInit, which creates the input if needed, so the restored text is
            // present when the input is added as a child.
            LoadFilterExpression();
            base.OnInit(e);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            // Set title if it was not set yet
            if (EntityConfig != null && !String.IsNullOrEmpty(TitleKey) && EntityConfig.FieldStrings.ContainsKey(TitleKey))
            {
                // Overrides any directly assigned title whenever the key exists.
                title = EntityConfig.FieldStrings[TitleKey];
            }

            if (renderColons)
            {
                // Appended on each prerender; a null title becomes ": ", and "City" becomes "City:
                // ".
                title += ": ";
            }
        }
        #endregion
    }
}
