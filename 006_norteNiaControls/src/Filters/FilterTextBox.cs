/*
 * Turns the entered text into a query condition for a list and keeps that text in session, so a
 * filter value outlives the postback that set it. The session slot for each box is its ClientID
 * joined with the configured ValueSessionKey. Save, Load and Clear write that slot, and the Text
 * getter reads it back whenever the box itself is empty. FilterExpression matches the text against
 * every search column with LIKE and joins the matches with OR. SearchColumns and SearchReference
 * are filled in from outside, the first by FiltersArea when it has a filtered control.
 */
using System;
using System.Web;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Constants;
using norteNia.DAL.Queries.Expressions;
using Expression = norteNia.DAL.Queries.Expressions.Expression;

namespace norteNia.Controls.Filters
{
    /// <summary>
    /// Represents a TextBox to filter data
    /// </summary>
    public class FilterTextBox : TextBox, IFilterControl
    {
        #region Methods
        #region Public

        public FilterTextBox()
        {
            // The default title comes from ControlConstants; OnPreRender may later replace it with
            // an entity field string.
            title = Core.Config.Constants.Config<ControlConstants>.Current.FilterSearchTitle;
        }

        /// <summary>
        /// Gets the config of this control
        /// </summary>
        public FiltersConfig Config
        {
            get
            {
                return Core.Config.Constants.Config<FiltersConfig>.Current;
            }
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Represents a filter expression related to this TextBox
        /// Note: returns null in case when Text is empty
        /// </summary>
        public virtual ICriterion FilterExpression
        {
            get
            {
                ICriterion searchExpression = null;
                // Text made only of whitespace is treated as empty, so no condition is built for
                // it. The untrimmed text is still what gets escaped and matched.
                if (!string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Text.Trim()))
                {
                    // The text is escaped for LIKE by the current database's format provider, then
                    // put into the configured LIKE template. The same formatted value is used for
                    // every column.
                    string formatedValue = string.Format(Core.Config.Constants.Config<SqlConstants>.Current.LikeTemplate,
                                                         Database.Current.FormatProvider.LikeEscape(Text));
                    // With columns Name and Code this yields Or(Like(Name, v), Like(Code, v)).
                    // With no columns the result stays null, even when text is present.
                    foreach (string prop in SearchColumns)
                    {
                        var currentExpression = Expression.Like(prop, formatedValue);
                        if (searchExpression == null)
                        {
                            searchExpression = currentExpression;
                            continue;
                        }
                        searchExpression = Expression.Or(searchExpression, currentExpression);
                    }
                }
                return searchExpression;
            }
        }

        /// <summary>
        /// Loads the filter expression
        /// </summary>
        public void LoadFilterExpression()
        {
            Text = HttpContext.Current.Session[ClientID + Config.ValueSessionKey] as string;
        }

        /// <summary>
        /// Saves the filter expression
        /// </summary>
        public void SaveFilterExpression()
        {
            HttpContext.Current.Session[ClientID + Config.ValueSessionKey] = Text;
        }

        /// <summary>
        /// Clears the filter expression
        /// </summary>
        public void ClearFilterExpression()
        {
            // The session slot has to be cleared first: the Text getter falls back to the session
            // value when the box is empty, so the old filter would show through otherwise.
            HttpContext.Current.Session[ClientID + Config.ValueSessionKey] = null;
            Text = string.Empty;
        }

        public string SearchReference
        {
            get { return searchReference; }
            set
            {
                searchReference = value;
                // Adds a key-down handler built from OnEnterScriptPattern and the reference, so
                // the search can start from this box. FiltersArea assigns this during its OnLoad.
                Attributes[Core.Config.Constants.Config<JSConstants>.Current.KeyDownEvent] =
                    string.Format(Core.Config.Constants.Config<JSConstants>.Current.OnEnterScriptPattern, SearchReference);
            }
        }

        /// <summary>
        /// Gets or sets the entity config
        /// </summary>
        public IBaseEntityConfig EntityConfig
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title key
        /// </summary>
        public string TitleKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the flag for colon display
        /// </summary>
        public bool RenderColons
        {
            get { return renderColons; }
            set { renderColons = value; }
        }

        #endregion
        #region Protected

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // A localized title is used only when the entity config, the key and a matching entry
            // are all present. Otherwise the constructor's title stays.
            if (EntityConfig != null && !string.IsNullOrEmpty(TitleKey) && EntityConfig.FieldStrings.ContainsKey(TitleKey))
            {
                title = EntityConfig.FieldStrings[TitleKey];
            }
            if (renderColons)
            {
                // This appends on every OnPreRender call, after any title swap above.
                title += ": ";
            }
        }

        #endregion
        #endregion

        #region Properties
        #region Public

        public override string Text
        {
            get
            {
                string filteringValue = HttpContext.Current.Session[ClientID + Config.ValueSessionKey] as string;

                // Only a missing posted value falls back to the stored one; typed text always
                // wins.
                if (string.IsNullOrEmpty(base.Text) && !string.IsNullOrEmpty(filteringValue))
                {
                    return filteringValue;
                }
                return base.Text;
            }
        }

        public string[] SearchColumns
        {
            get { return searchColumns; }
            set { searchColumns = value; }
        }

        #endregion
        #endregion

        #region Fields
        #region Private

        private string title;

        private string searchReference;

        private string[] searchColumns = new string[0];

        /// <summary>
        /// Represents the flag of colon display
        /// </summary>
        private bool renderColons = true;

        #endregion
        #endregion
    }
}
