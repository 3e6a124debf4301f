/*
 * Builds one loaded user control per attribute and connects it to the binding row that holds the
 * main entity's value for that attribute. BuildAttributesControls reads the attributes matched by
 * GetAttributesCriterion into a parent-child tree. It walks the tree depth first, creating a
 * control per node and recording each one by attribute. It then loads the main entity's binding
 * rows, matches them to attributes by ID, and keeps that map in Session under the control's
 * ClientID, giving each control its row or a new one when none exists. EntityAttributesEditor adds
 * saving through each value editor and links each child editor's value list to its parent's.
 */
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Attributes;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.DAL.Attributes;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Attributes;
using norteNia.DAL.Model;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
{
    public abstract partial class EntityAttributeDetailsControl<TMainEntity, TBindingEntity> : BaseControl, norteNia.Controls.IStatelessControl
                where TMainEntity : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
                where TBindingEntity : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
    {
        #region Constants

        protected abstract string AttributeValueControlPath { get; }
        protected abstract string AttributeValueControlIdPrefix { get; }

        /// <summary>
        /// Filled only by BuildAttributesControlsLevel, with one entry per tree node below the
        /// root.
        /// </summary>
        private readonly Dictionary<Attribute, IEntityAttributeValueDetails<TMainEntity, TBindingEntity>>
            attributeValuesControls =
                new Dictionary<Attribute, IEntityAttributeValueDetails<TMainEntity, TBindingEntity>>();

        #endregion

        #region Fields

        protected System.Web.UI.WebControls.PlaceHolder AttributesArea;
        /// <summary>
        /// Attribute list taken from the tree in FillAttributeData. The session map's keys are
        /// built from it.
        /// </summary>
        private List<Attribute> currentAttributes;
        private EntityBindingInfo entityBindingInfo;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        /// <value>The entity.</value>
        public TMainEntity Entity { get; set; }

        private bool isForceDatabind;

        /// <summary>
        /// Gets or sets if the control should be loaded without postback and viewstate.
        /// </summary>
        /// <value>Is force databind required.</value>
        public bool IsForceDataBind
        {
            get { return isForceDatabind; }
            // Each existing child control is switched to forced data binding before the flag is
            // stored, so controls created afterwards are not touched.
            set
            {
                foreach (IEntityAttributeValueDetails<TMainEntity, TBindingEntity> attributeValueDetails in
                    AttributeValuesControls.Values)
                {
                    attributeValueDetails.IsForceDataBind = true;
                }

                isForceDatabind = value;
            }
        }

        protected Dictionary<Attribute, IEntityAttributeValueDetails<TMainEntity, TBindingEntity>> AttributeValuesControls
        {
            get
            {
                return attributeValuesControls;
            }
        }

        private Dictionary<Attribute, TBindingEntity> AttributeBindingEntities
        {
            get
            {
                // The session key is prefixed with ClientID, so each control instance keeps its
                // own map. When nothing is stored yet, a new empty map is returned but not saved,
                // so changes to it are lost unless the map is assigned back through the setter.
                var attributeBindingEntities = Session[ClientID + norteNia.Core.Config.Constants.Config<Web.Constants.SessionKeys>.Current.AttributesWithValues] as Dictionary<Attribute, TBindingEntity>;

                if (attributeBindingEntities == null)
                {
                    attributeBindingEntities = new Dictionary<Attribute, TBindingEntity>();
                }

                return attributeBindingEntities;
            }
            set
            {
                Session[ClientID + norteNia.Core.Config.Constants.Config<Web.Constants.SessionKeys>.Current.AttributesWithValues] = value;
            }
        }

        public bool AnyAttributeValueEnabled { get; set; }

        public string BindingEntityAttributePropertyName { get; set; }

        private EntityBindingInfo BindingInfo
        {
            get
            {
                if (entityBindingInfo == null)
                {
                    // Loaded on first access and then cached. ReverseBinding must therefore be set
                    // before anything reads BindingInfo, and later changes to it have no effect.
                    entityBindingInfo = EntityBindingInfo.LoadBindingInfo<TBindingEntity>(ReverseBinding);
                }

                return entityBindingInfo;
            }
        }

        protected bool ReverseBinding { get; set; }

        protected Tree<Attribute> CurrentAttributesTree { get; set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Needs the value controls to exist already. A new, unsaved entity gets an empty row list,
        /// so every attribute maps to a fresh binding row.
        /// </summary>
        private void SetAttributeBindingEntities()
        {
            List<TBindingEntity> bindingEntities;

            if (Entity != null)
            {
                bindingEntities = new List<TBindingEntity>();

                if (Entity != null && !Entity.IsNew)
                {
                    // Rows are filtered by the main entity's key and ordered by the related
                    // entity's key.
                    bindingEntities = Factory<TBindingEntity>.Current.GetItems(
                        Expression.Equal(BindingInfo.MainEntityPrimaryKeyPropertyName, Entity.PrimaryKeyValue),
                        Order.Asc(BindingInfo.RelatedEntityPrimaryKeyPropertyName));
                }

                AttributeBindingEntities = BuildAttributeBindingEntities(currentAttributes, bindingEntities);
            }

            foreach (IEntityAttributeValueDetails<TMainEntity, TBindingEntity> valueDetails in
                AttributeValuesControls.Values)
            {
                valueDetails.MainEntity = Entity;

                // A control whose attribute is missing from the map still gets a new row, so no
                // control is left without an entity.
                if (AttributeBindingEntities.ContainsKey(valueDetails.Attribute))
                {
                    valueDetails.Entity = AttributeBindingEntities[valueDetails.Attribute];
                }
                else
                {
                    valueDetails.Entity = new TBindingEntity();
                }
            }
        }

        /// <summary>
        /// Returns null without adding anything when the loaded control does not implement the
        /// value-details interface or is not a web control. The control is initialized before it
        /// joins AttributesArea's Controls collection.
        /// </summary>
        private IEntityAttributeValueDetails<TMainEntity, TBindingEntity> CreateAttributeValueControl(
            Attribute attribute, IEntityAttributeValueDetails<TMainEntity, TBindingEntity> parent)
        {
            var valueDetails = LoadControl(AttributeValueControlPath) as IEntityAttributeValueDetails<
                                                                        TMainEntity, TBindingEntity>;

            if (valueDetails == null)
            {
                return null;
            }

            System.Web.UI.Control control = valueDetails as System.Web.UI.Control;

            if (control == null)
            {
                return null;
            }

            InitializeValueDetailsControl(attribute, valueDetails, parent);

            AttributesArea.Controls.Add(control);

            return valueDetails;
        }

        /// <summary>
        /// Gives each control its identity and context. The ID joins the prefix with the attribute
        /// ID, so prefix P and attribute 12 give P12, which keeps IDs unique per attribute within
        /// this control. The property name for any-value binding is passed only when that mode is
        /// on.
        /// </summary>
        protected virtual void InitializeValueDetailsControl(Attribute attribute,
                                                    IEntityAttributeValueDetails<TMainEntity, TBindingEntity>
                                                        attributeValueDetails,
                                                    IEntityAttributeValueDetails<TMainEntity, TBindingEntity> parent)
        {
            attributeValueDetails.ID = AttributeValueControlIdPrefix + attribute.AttributeID;
            attributeValueDetails.Attribute = attribute;
            attributeValueDetails.MainEntity = Entity;
            attributeValueDetails.BindingInfo = BindingInfo;
            attributeValueDetails.AnyAttributeValueEnabled = AnyAttributeValueEnabled;

            if (AnyAttributeValueEnabled)
            {
                attributeValueDetails.BindingEntityAttributePropertyName =
                    BindingEntityAttributePropertyName;
            }
        }

        /// <summary>
        /// Maps each attribute in the list to its binding row, matched by attribute ID, or to a new
        /// row. Example: attributes 3 and 5 with one stored row for attribute 5 give 5 mapped to
        /// the stored row and 3 mapped to a new row. Rows for attributes outside the list are
        /// dropped.
        /// </summary>
        private Dictionary<Attribute, TBindingEntity> BuildAttributeBindingEntities(
            IEnumerable<Attribute> attributes, IEnumerable<TBindingEntity> bindingEntities)
        {
            Dictionary<int?, TBindingEntity> attributeIdsEntities = BuildAttributeIDsBindingEntities(bindingEntities);

            Dictionary<Attribute, TBindingEntity> result = new Dictionary<Attribute, TBindingEntity>();

            foreach (Attribute attribute in attributes)
            {
                result[attribute] = attributeIdsEntities.ContainsKey(attribute.AttributeID)
                                        ? attributeIdsEntities[attribute.AttributeID]
                                        : new TBindingEntity();
            }

            return result;
        }

        private void FillAttributeData()
        {
            ICriterion attributesCondition = GetAttributesCriterion();

            CurrentAttributesTree = BuildAttributeTree(attributesCondition);

            // Both the tree and this list come from here, so this must run before any control is
            // built.
            currentAttributes = CurrentAttributesTree.GetNonChildValues(null);
        }

        private static Tree<Attribute> BuildAttributeTree(ICriterion attributesCondition)
        {
            Tree<Attribute> result = new Tree<Attribute>
                                         {PrimaryPropertyName = "AttributeID", RelatedPropertyName = "ParentAttribute.AttributeID"};

            result.BuildTree(attributesCondition);

            return result;
        }

        /// <summary>
        /// Depth-first walk in which each child node's control gets the control of the node above
        /// as its parent, or null at the top level. Controls join AttributesArea in that order: a
        /// parent, then all its descendants, then its next sibling.
        /// </summary>
        private void BuildAttributesControlsLevel(norteNia.Core.Model.TreeNode<Attribute> node,
                                                 IEntityAttributeValueDetails<TMainEntity, TBindingEntity> parent)
        {
            if (node.Childs != null)
            {
                foreach (norteNia.Core.Model.TreeNode<Attribute> childNode in node.Childs)
                {
                    IEntityAttributeValueDetails<TMainEntity, TBindingEntity> valueDetails =
                        CreateAttributeValueControl(childNode.Value, parent);

                    AttributeValuesControls.Add(childNode.Value, valueDetails);

                    BuildAttributesControlsLevel(childNode, valueDetails);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Needs Entity to be set. The order matters: attribute data first, then the control tree,
        /// then binding rows, which are assigned to the controls now held in
        /// AttributeValuesControls. Returns early with no controls when no attributes match.
        /// </summary>
        public void BuildAttributesControls()
        {
            if (Entity == null)
            {
                return;
            }

            FillAttributeData();

            if (currentAttributes == null || currentAttributes.Count == 0)
            {
                return;
            }

            BuildAttributesControlsLevel(CurrentAttributesTree.Root, null);
            SetAttributeBindingEntities();
        }

        public void ForceDataBind()
        {
            if (Entity == null)
            {
                return;
            }

            // Setting the flag pushes forced binding to every existing control before each one is
            // bound.
            IsForceDataBind = true;
            FillAttributeValues();
        }

        public void FillAttributeValues()
        {
            foreach (IEntityAttributeValueDetails<TMainEntity, TBindingEntity> valueDetails in
                AttributeValuesControls.Values)
            {
                valueDetails.ForceDataBind();
            }
        }

        protected abstract ICriterion GetAttributesCriterion();

        #endregion
    }

    /// <summary>
    /// Editable variant that saves through each value editor and turns the combined outcome into an
    /// ActionResult carrying the configured success message or the error template formatted with
    /// SupportEmail.
    /// </summary>
    public abstract class EntityAttributesEditor<TMainEntity, TBindingEntity> : EntityAttributeDetailsControl<TMainEntity, TBindingEntity>,
            norteNia.BLL.Controls.IEditablePlaceHolder<TMainEntity>, norteNia.Core.IActionResultSource
                where TMainEntity : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
                where TBindingEntity : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
    {
        #region IEditablePlaceHolder<MainEntityType,RelatedEntityType> Members

        public event System.EventHandler<norteNia.Core.EventArguments.EventArgs<TMainEntity>> EntityChanged;
        public event System.EventHandler<norteNia.DAL.Commands.EntityActionEventArgs<TMainEntity>> EntitySaved;
        public event System.EventHandler Canceling;

        #endregion

        #region IActionResultSource Members

        /// <summary>
        /// Gets or sets the action result.
        /// </summary>
        /// <value>The action result.</value>
        public norteNia.Core.ActionResultDescriptor ActionResult { get; set; }

        #endregion

        #region IAssociatedItemsEditorControl Members

        /// <summary>
        /// Perform save action with entity.
        /// </summary>
        public void Save()
        {
            norteNia.Core.Commands.CommandResultInfo commandResult = SaveAttributeBindings();

            ActionResult = commandResult.IsSuccess
                               ? new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success,
                                                                norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage)
                               : new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Error,
                                                                string.Format(norteNia.Core.Config.Constants.Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, SupportEmail));
        }

        public void Cancel()
        {
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Saves entity's attribute values.
        /// </summary>
        public norteNia.Core.Commands.CommandResultInfo SaveAttributeBindings()
        {
            // Nothing is saved for a missing main entity or one not yet stored, and an error
            // result is returned at once.
            if (Entity == null || Entity.PrimaryKeyValue == null)
            {
                return new norteNia.Core.Commands.CommandResultInfo(norteNia.Core.Commands.CommandResults.Error);
            }

            norteNia.Core.Commands.CommandResultInfo result = new norteNia.Core.Commands.CommandResultInfo();

            // The foreach casts each control to EntityAttributeValueEditor, so each control loaded
            // from AttributeValueControlPath must be one, or the cast throws. Every control is
            // saved even after a failure, and the last failing result is the one returned.
            foreach (
                EntityAttributeValueEditor<TMainEntity, TBindingEntity> valueControl in
                    AttributeValuesControls.Values)
            {
                norteNia.Core.Commands.CommandResultInfo currentResult = valueControl.SaveEntity();

                if (!currentResult.IsSuccess)
                {
                    result = currentResult;
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Links a child editor's value list to its parent editor's list. Top-level controls, which
        /// have a null parent, and controls that are not editors stay unlinked.
        /// </summary>
        protected override void InitializeValueDetailsControl(Attribute attribute, IEntityAttributeValueDetails<TMainEntity, TBindingEntity> attributeValueDetails, IEntityAttributeValueDetails<TMainEntity, TBindingEntity> parent)
        {
            base.InitializeValueDetailsControl(attribute, attributeValueDetails, parent);

            EntityAttributeValueEditor<TMainEntity, TBindingEntity> valueEditor = attributeValueDetails as EntityAttributeValueEditor<TMainEntity, TBindingEntity>;
            EntityAttributeValueEditor<TMainEntity, TBindingEntity> parentEditor = parent as EntityAttributeValueEditor<TMainEntity, TBindingEntity>;

            if (valueEditor == null || parentEditor == null)
            {
                return;
            }

            valueEditor.AttributeValuesList.ParentList = parentEditor.AttributeValuesList;
        }
    }
}
