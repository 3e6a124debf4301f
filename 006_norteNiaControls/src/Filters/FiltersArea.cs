/*
 * Gathers filter controls declared in markup and turns their combined values into one condition
 * for a single filterable control. A Search postback validates every filter, saves each value,
 * joins the non-null expressions with AND, runs the result through Transformations in list order,
 * and finally assigns Condition and calls Refresh on the filtered control. A Clear postback wipes
 * each filter and runs the transformations starting from null. Setting FilteredControl copies that
 * control's filterable properties into every FilterTextBox that has no columns yet. The renderer
 * must implement IFilterAreaRenderer and is given a reference back to this area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using norteNia.Controls.Collections;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Renderers;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Utilities;

namespace norteNia.Controls.Filters
{
    /// <summary>
    /// Inner markup is parsed as property values, which is how the Filters list gets filled.
    /// </summary>
    [ParseChildren(true)]
    public class FiltersArea : BaseControl, IFiltersArea
    {
        #region Properties
        #region Public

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
        /// Flag to handle expanded state
        /// </summary>
        public bool IsExpandedByDefault { get; set; }

        /// <summary>
        /// Gets or sets current state key
        /// </summary>
        public string StateKey
        {
            get { return stateKey; }
            set { stateKey = value; }
        }

        /// <summary>
        /// Gets or sets the current filtered control
        /// </summary>
        public IFilterable FilteredControl
        {
            get { return filteredControl; }
            set
            {
                // Any columns are pushed to the text boxes right away, so Filters should already
                // hold its controls when this is set.
                filteredControl = value;
                SetSearchColumnsForTextBoxes();
            }
        }

        /// <summary>
        /// Gets the ID of AdvancedButton
        /// </summary>
        public string AdvancedButtonID
        {
            get
            {
                // With the default config values and a ClientID of X, this gives X_AdvancedButton.
                return ClientID + Config.ItemsDelimiter + Config.AdvancedButtonID;
            }
        }

        /// <summary>
        /// List of filter controls
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<IFilterControl> Filters
        {
            get { return filters; }
            set
            {
                filters = value;
                // Each filter is also added as a child control, which makes it take part in the
                // page lifecycle and postbacks.
                foreach (var filter in value)
                {
                    Controls.Add(filter as Control);
                }
            }
        }

        public List<Func<ICriterion, ICriterion>> Transformations
        {
            get
            { 
                // Callers add functions to this same list. Each one receives the previous result,
                // which may be null, and returns the next one.
                return transformations; 
            }
        } 

        public string SearchReference
        {
            get { return GetPostBackEventReference(actions.Search); }
        }

        public string ClearReference
        {
            get { return GetPostBackEventReference(actions.Clear); }
        }

        /// <summary>
        /// Gets or sets the rernderer
        /// </summary>
        public override Renderers.IControlRenderer Renderer
        {
            set
            {
                IFilterAreaRenderer filterAreaRenderer = value as IFilterAreaRenderer;

                if (filterAreaRenderer == null)
                {
                    throw new ArgumentException("Renderer for FiltersArea should implement interface IFilterAreaRenderer.");
                }

                // The back-reference is set before the base assignment, and a renderer of the
                // wrong type is rejected before either step.
                filterAreaRenderer.FiltersArea = this;

                base.Renderer = value;
            }
        }

        /// <summary>
        /// Gets the default renderer
        /// </summary>
        public override IControlRenderer DefaultRenderer
        {
            // A new renderer is made on each read.
            get { return new FilterAreaDivRenderer(); }
        }

        #endregion
        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// Performs the validation
        /// </summary>
        public override void Validate()
        {
            bool isValid = true;
            foreach (IFilterControl filter in Filters)
            {
                // Every filter is validated, even after one has failed, so each can show its own
                // error state.
                filter.Validate();
                isValid &= filter.IsValid;
            }
            IsValid = isValid;
        }

        #endregion
        #region Protected

        /// <summary>
        /// Handling OnInit event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The markup parser fills the list through the getter only, so the setter's work is done here.
            Filters = filters;
            AddHandler(actions.Search, SearchHandler);
            AddHandler(actions.Clear, ClearHandler);
            // With the default template, the control-state field is named after the advanced
            // button ID with "state" appended.
            AddControlStateField(string.Format(Core.Config.Constants.Config<FiltersConfig>.Current.StateFieldNameTemplate, AdvancedButtonID));
            AddScriptResource(new ScriptResource(typeof(FiltersArea), js.CollapsableBoxScriptFileName));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (IFilterControl filter in filters)
            {
                Control asControl = filter as Control;
                if (asControl != null)
                {
                    // Data binding happens on each load, before the search reference is handed to
                    // every filter.
                    asControl.DataBind();
                }
                filter.SearchReference = SearchReference;
            }
        }

        /// <summary>
        /// Methods handles SearchAction 
        /// </summary>
        /// <param name="args"></param>
        private void SearchHandler(Dictionary<string, string> args)
        {
            Apply();
        }

        /// <summary>
        /// Method handles ClearAction
        /// </summary>
        /// <param name="args"></param>
        private void ClearHandler(Dictionary<string, string> args)
        {
            foreach (IFilterControl filter in filters)
            {
                filter.ClearFilterExpression();
            }

            // The transformations start from null here, so any condition they always add stays in
            // force after a clear.
            ICriterion transformed = null;
            foreach (Func<ICriterion, ICriterion> transformation in Transformations)
            {
                transformed = transformation(transformed);
            }

            filteredControl.Condition = transformed;
            filteredControl.Refresh();
        }

        /// <summary>
        /// Applies filter to control
        /// </summary>
        public void Apply()
        {
            Validate();

            if (IsValid)
            {
                ICriterion expression = null;
                foreach (IFilterControl filter in Filters)
                {
                    // Values are saved before the expression is read, so a filter's current input
                    // is stored even when it adds no condition.
                    filter.SaveFilterExpression();
                    // The first non-null expression becomes the seed. With filters A (null), B and
                    // C, the result is And(B, C), and when every filter is empty it stays null.
                    if (expression == null)
                    {
                        expression = filter.FilterExpression;
                    }
                    else if (filter.FilterExpression != null)
                    {
                        expression = Expression.And(expression, filter.FilterExpression);
                    }
                }

                foreach (Func<ICriterion, ICriterion> transformation in Transformations)
                {
                    expression = transformation(expression);
                }

                filteredControl.Condition = expression;
                filteredControl.Refresh();
            }
        }

        /// <summary>
        /// Set search columns to FilterTextBox controls
        /// </summary>
        private void SetSearchColumnsForTextBoxes()
        {
            List<string> filterableProperties = filteredControl.FilterableProperties;
            // If the filtered control reports no properties, the text boxes keep whatever columns
            // they already have.
            if (filterableProperties == null)
            {
                return;
            }
            string[] filterablePorpertiesArray = filterableProperties.ToArray();

            foreach (IFilterControl filter in Filters)
            {
                FilterTextBox textBoxFilterControl = filter as FilterTextBox;
                // Columns set explicitly on a text box are kept. All boxes that have none share
                // one array.
                if (textBoxFilterControl != null && textBoxFilterControl.SearchColumns.IsNullOrEmpty())
                {
                    textBoxFilterControl.SearchColumns = filterablePorpertiesArray;
                }
            }
        }

        /// <summary>
        /// Contains a list with filtering controls
        /// </summary>
        private List<IFilterControl> filters = new List<IFilterControl>();

        /// <summary>
        /// Contains a current filtered control
        /// </summary>
        private IFilterable filteredControl;

        private string stateKey = Core.Config.Constants.Config<FiltersConfig>.Current.FiltersStateKey;

        private readonly List<System.Func<ICriterion, ICriterion>> transformations = new List<System.Func<ICriterion, ICriterion>>();
        #endregion
        #endregion
    }
}
