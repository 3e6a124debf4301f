namespace Core.Web.Controls.Layout
{
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    using norteNia.BLL.Security;
    using norteNia.Controls;
    using norteNia.Controls.Utilities;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Model;
    using norteNia.DAL.Queries.Expressions;

    using Constants;
    using DBO.Entity.Attributes;
    using DBO.Entity.Customers;
    using DBO.Service.Customers;
    using Objects.Controls;
    using Objects.Shopping;

    /// <summary>
    /// Provides a control to dinamically create attribute filters according to the specified criteria.
    /// </summary>
    public partial class AttributesFilter : FrontControl
    {
        /// <summary>
        /// The attributes condition.
        /// </summary>
        private ICriterion condition;

        #region Auto-generated fields

        /// <summary>
        /// The filters.
        /// </summary>
        protected HtmlGenericControl Filters;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the current user entity.
        /// </summary>
        public Customer CurrentUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display attribute filters.
        /// </summary>
        /// <value><c>true</c> if should be displayed; otherwise, <c>false</c>.</value>
        public bool DisplayFilters { get; set; }

        #endregion

        #region Control Flow

        /// <summary>
        /// The event handler for the Init event. Is used to create filters.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInit(System.EventArgs e)
        {
            // The hosting page supplies whether filters show and which attributes they cover; on
            // any other page DisplayFilters keeps whatever value was set on the control and
            // condition stays null.
            base.OnInit(e);
            var attributesPage = Page as IAttributeDependentControl;
            if (attributesPage != null)
            {
                this.DisplayFilters = attributesPage.DisplayFilters;
                this.condition = attributesPage.AttributesCriterion;
            }

            if (this.DisplayFilters)
            {
                // Keyed by attribute ID, so each attribute carries at most one selected value; a
                // later stored value for the same attribute replaces an earlier one.
                var selectedValues = new System.Collections.Generic.Dictionary<int?, AttributeValue>();

                // Stored selections are applied only on the first request; on a postback the lists
                // are left unselected here so they can take what the shopper posted.
                if (!IsPostBack)
                {
                    this.FillSelectedAttibuteValues(selectedValues);
                }

                // Looked up before the handlers are wired, because saving to the profile is
                // offered only when a customer record exists.
                this.CurrentUser = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);

                // Filter lists must be created during Init on every request, postbacks included,
                // so the dynamic controls exist when posted values and events are processed.
                this.BuildFilters(selectedValues, attributesPage);
                // Hides the control when the attribute tree produced no filter lists.
                this.DisplayFilters = Filters.Controls.Count > 0;

                if (this.DisplayFilters)
                {
                    // Filter and Save are registered with the client ID as a prefix, so several
                    // filter controls on one page raise separate events.
                    this.RegisterEvent(
                        this.ClientID + Config<Actions>.Current.Filter, 
                        true);
                    this.RegisterEvent(
                        this.ClientID + Config<Actions>.Current.Save, 
                        true);
                    this.AddHandler(
                        Config<Actions>.Current.Filter, 
                        this.UpdateFilters);
                    this.AddHandler(
                        Config<Actions>.Current.Clear, 
                        this.ClearFilters);

                    // Anonymous shoppers get no Save handler; their choices live only in
                    // AttributeValuesStorage.
                    if (this.CurrentUser != null)
                    {
                        this.AddHandler(Config<Actions>.Current.Save, this.UpdateProfile);
                    }
                }
            }
        }

        /// <summary>
        /// The event handler for the Load event. Is used to reset filters to its initial value after an auto-postback.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (this.DisplayFilters)
            {
                // Binding runs only after the filters were built in Init, so it sees the full set
                // of dynamic lists.
                this.DataBind();
            }
        }

        /// <summary>
        /// The event handler for the PreRender event. Is used to clear temporary stored dynamic values.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            if (this.DisplayFilters)
            {
                // Dynamic values are cleared once per request, after every handler and binding has
                // used them.
                AttributeValuesStorage.Instance.DynamicValues.Clear();
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Updates listing by using the selected filters.
        /// </summary>
        /// <param name="actionArgs">The action arguments.</param>
        private void UpdateFilters(System.Collections.Generic.Dictionary<string, string> actionArgs)
        {
            // Selections are stored before the redirect; the new GET request reads them back in
            // FillSelectedAttibuteValues.
            AttributeValuesStorage.Instance.CustomerAttributeValues = this.GetSelectedValues();
            // Redirecting to the same URL turns the postback into a plain request, so the listing
            // is rebuilt with the new filters and a refresh does not post again.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Resets the selected filters.
        /// </summary>
        /// <param name="actionArgs">The action arguments.</param>
        private void ClearFilters(System.Collections.Generic.Dictionary<string, string> actionArgs)
        {
            // Null means no filter, both for this control and for the best seller query that reads
            // the same storage.
            AttributeValuesStorage.Instance.CustomerAttributeValues = null;

            if (this.CurrentUser != null && this.CurrentUser.CustomerProfile != null)
            {
                // Deletes every saved attribute value of the profile, not only those shown on this
                // page.
                Factory<CustomerAttributeValue>.Current.Delete(Expression.Equal("CustomerProfile.CustomerProfileID", this.CurrentUser.CustomerProfile.CustomerProfileID));
            }

            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Updates the customer profile by using the selected filters.
        /// </summary>
        /// <param name="actionArgs">The action arguments.</param>
        private void UpdateProfile(System.Collections.Generic.Dictionary<string, string> actionArgs)
        {
            // The handler is only wired when CurrentUser is set, so that check matters only for
            // direct calls; a customer without a profile has nothing to save to.
            if (this.CurrentUser != null && this.CurrentUser.CustomerProfile != null)
            {
                var values = this.GetSelectedValues();
                var attributesID = new System.Collections.Generic.List<int?>();
                foreach (AttributeValue value in values)
                {
                    attributesID.Add(value.AttributeID);
                }

                // Removes the saved values only for the attributes now being saved, so saved
                // choices for other attributes stay. Example: saved for attributes 3 and 7, new
                // choice for 3 only, so 3 is replaced and 7 is kept.
                var condition = Expression.And(
                    Expression.Equal(
                    "CustomerProfile.CustomerProfileID",
                    this.CurrentUser.CustomerProfile.CustomerProfileID),
                    Expression.In("AttributeValue.AttributeID", attributesID));
                // Deleting before inserting keeps at most one saved value per attribute for this
                // profile.
                Factory<CustomerAttributeValue>.Current.Delete(condition);

                foreach (AttributeValue value in values)
                {
                    new CustomerAttributeValue
                        {
                            AttributeValue = value,
                            CustomerProfile = this.CurrentUser.CustomerProfile
                        }.Save();
                }

                // The session selection is updated too, so the redirected page shows the saved
                // filters at once.
                AttributeValuesStorage.Instance.CustomerAttributeValues = values;

                Response.Redirect(Request.RawUrl);
            }
        }
        #endregion

        #region Filtering
        /// <summary>
        /// Builds filters according to the specified criteria.
        /// </summary>
        /// <param name="selectedValues">The selected values.</param>
        /// <param name="attributeDependentPage">The page, dependent from product attributes.</param>
        private void BuildFilters(
            System.Collections.Generic.IDictionary<int?, AttributeValue> selectedValues, 
            IAttributeDependentControl attributeDependentPage)
        {
            var tree = this.BuildTree();

            // Stays null when the page does not take part in attribute filtering, so BuildLevel
            // records nothing.
            System.Collections.Generic.ICollection<AttributeValue> usedValues = null;
            if (attributeDependentPage != null)
            {
                usedValues = new System.Collections.Generic.List<AttributeValue>();
                // The page receives the same list instance, which BuildLevel fills afterwards; the
                // page sees the values once building ends.
                attributeDependentPage.SelectedValues = usedValues;
            }

            this.ValidateValues(tree.Root, selectedValues);
            // Walking starts at the root with index 0; the root itself gets no list, only its
            // descendants.
            BuildLevel(tree.Root, 0, selectedValues, null, usedValues);
        }

        /// <summary>
        /// Builds the tree.
        /// </summary>
        /// <returns>The attributes hierarchy.</returns>
        private Tree<DBO.Entity.Attributes.Attribute> BuildTree()
        {
            var tree = new Tree<DBO.Entity.Attributes.Attribute>();
            // Nodes are linked by comparing each attribute's ParentAttribute.AttributeID with
            // another attribute's AttributeID.
            tree.PrimaryPropertyName = "AttributeID";
            tree.RelatedPropertyName = "ParentAttribute.AttributeID";
            // With a null condition this control passes no filter to the tree builder.
            tree.BuildTree(this.condition);
            return tree;
        }

        /// <summary>
        /// Validates the values, i.e. check whether them are included in the valid values for the specified tree nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="selectedValues">The selected values.</param>
        private void ValidateValues(
            norteNia.Core.Model.TreeNode<DBO.Entity.Attributes.Attribute> node, 
            System.Collections.Generic.IDictionary<int?, AttributeValue> selectedValues)
        {
        }

        /// <summary>
        /// Recursive method to build the filter tab.
        /// </summary>
        /// <param name="node">The current node.</param>
        /// <param name="initialIndex">The initial index. Used to create unique identifiers for the UI elements.</param>
        /// <param name="selectedValues">The selected values.</param>
        /// <param name="parentList">The parent list.</param>
        /// <param name="usedValues">The used values.</param>
        /// <returns>The updated index value.</returns>
        private int BuildLevel(
            norteNia.Core.Model.TreeNode<DBO.Entity.Attributes.Attribute> node, int initialIndex, 
            System.Collections.Generic.IDictionary<int?, AttributeValue> selectedValues, AttributeValuesFilterList parentList, 
            System.Collections.Generic.ICollection<AttributeValue> usedValues)
        {
            // Control IDs come from a running index shared across the whole tree, so each list
            // gets a distinct ID that is the same on every request, which postback matching needs.
            var index = initialIndex;
            if (node.Childs != null)
            {
                foreach (var childNode in node.Childs)
                {
                    // Lists are flat siblings inside Filters; ParentList keeps the hierarchy
                    // between them.
                    var filter = new AttributeValuesFilterList
                                     {
                                         Attribute = childNode.Value, 
                                         ID = "ValuesList" + index, 
                                         ParentList =
                                             parentList
                                     };
                    // Preselection happens only on the first request, matching how selectedValues
                    // is filled in OnInit.
                    if (!this.IsPostBack && selectedValues.ContainsKey(childNode.Value.AttributeID))
                    {
                        var attributeValue = selectedValues[childNode.Value.AttributeID];
                        filter.SelectedAttibuteValue = attributeValue;
                        if (usedValues != null)
                        {
                            usedValues.Add(attributeValue);
                        }
                    }

                    // Each parent list is added before its children, so the controls appear in
                    // depth-first order.
                    Filters.Controls.Add(filter);

                    // The index advances by two per list, so IDs run ValuesList0, ValuesList2,
                    // ValuesList4 and so on.
                    index++;
                    index++;

                    // The returned index carries on to the next sibling, so IDs stay unique across
                    // branches.
                    index = BuildLevel(childNode, index, selectedValues, filter, usedValues);
                }
            }

            return index;
        }

        /// <summary>
        /// Fills the selected attibute values.
        /// </summary>
        /// <param name="selectedValues">The selected values.</param>
        private void FillSelectedAttibuteValues(System.Collections.Generic.IDictionary<int?, AttributeValue> selectedValues)
        {
            var attributeValues = AttributeValuesStorage.Instance.CustomerAttributeValues;
            if (attributeValues != null)
            {
                foreach (var attributeValue in attributeValues)
                {
                    // Values without an attribute ID are skipped, since they cannot be matched to
                    // a filter list.
                    if (attributeValue.AttributeID.HasValue)
                    {
                        selectedValues[attributeValue.AttributeID] = attributeValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected values.
        /// </summary>
        /// <returns>The list of selected values.</returns>
        private System.Collections.Generic.List<AttributeValue> GetSelectedValues()
        {
            var values = new System.Collections.Generic.List<AttributeValue>();
            // Gathers every filter list under Filters, including those nested by the tree.
            var lists = PageManager.GetControls<AttributeValuesFilterList>(Filters);
            foreach (var list in lists)
            {
                // Lists with nothing selected add nothing, so the result holds at most one value
                // per list.
                if (list.SelectedAttibuteValue != null)
                {
                    values.Add(list.SelectedAttibuteValue);
                }
            }

            return values;
        }
        #endregion
    }
}
