/*
 * Base for a form that shows one business object through child inputs implementing IRichInput. The
 * entity is held in a field; assigning a different one marks the control for forced binding and
 * raises EntityChanged, and visibility follows whether an entity is set. InitializeControls hands
 * the entity, the force flag and configured display names to each input's template. DataBind then
 * fills each input bound to a property, on the first load or when binding is forced. ForceDataBind
 * and the IDetailsControl interface let outside code drive this.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Core.EventArguments;
using norteNia.Controls.Utilities;
using System.Web.UI;
using norteNia.Core.Validation;
using norteNia.Controls.Inputs.Common;

namespace norteNia.BLL.Controls
{
    public class DetailsControl<T> : norteNia.Controls.BaseControl, IDetailsControl, norteNia.Controls.IControlContainer where T : class, IBusinessObject, new()
    {
        public event EventHandler<EventArgs<T>> EntityChanged;
        
        private List<IRichInput> fields;
        private T entity;

        public virtual bool IsForceDataBind { get; set; }

        public virtual T Entity
        {
            get { return entity; }
            set
            {
                // The flag is set when a different non-null entity arrives or when a visible
                // control loses its entity. It is never cleared here, so once it is set, every
                // later non-null assignment also raises EntityChanged.
                if ((value != null && !value.Equals(Entity)) || (value == null && Entity != null && Visible))
                    IsForceDataBind = true;
                entity = value;
                this.Visible = value != null;
                if (value != null && IsForceDataBind)
                    FireEntityChangedEvent(value);
            }
        }

        public virtual IValidationProvider ValidatorProvider { get; set; }

        public string ValidationRuleSet
        {
            get { return validationRuleSet; }
            set { validationRuleSet = value; }
        }

        private string validationRuleSet = string.Empty;


        /// <summary>
        /// The inputs are found once, on first access, and cached, so inputs added after that are
        /// not included.
        /// </summary>
        public List<IRichInput> Fields
        {
            get
            {
                if (fields == null)
                    fields = PageManager.GetControls<IRichInput>(this, typeof(IDetailsControl));
                return fields;
            }
        }

        /// <summary>
        /// InitializeEntity is a hook for subclasses, called after the inputs have received the
        /// entity.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeControls();
            InitializeEntity(Entity);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Checked again here because the entity may have been set or cleared after OnInit.
            this.Visible = Entity != null;
        }

        public virtual void ForceDataBind()
        {
            if (Entity != null)
                InitializeEntity(Entity);
            IsForceDataBind = true;
            DataBind();
        }

        protected virtual void InitializeEntity(T inputEntity) { }
                
        protected void InitializeControls()
        {
            if (Entity != null)
            {
                foreach (IRichInput input in Fields)
                {
                    input.Template.Entity = Entity;
                    input.Template.IsForceDataBind = IsForceDataBind;
                    // A display name from the entity's field strings replaces the input's own only
                    // when one exists for that property name.
                    if (Entity.Config != null && !string.IsNullOrEmpty(input.Template.PropertyName))
                    {
                        if (Entity.Config.FieldStrings.ContainsKey(input.Template.PropertyName))
                            input.Template.DisplayName = Entity.Config.FieldStrings[input.Template.PropertyName];
                    }
                }
            }
        }

        protected static bool IsForBinding(IRichInput input)
        {
            return input != null && input.Template.PropertyName != null;
        }

        #region IDetailsControl Members

        IBusinessObject IDetailsControl.Entity
        {
            get
            {
                return Entity;
            }
            set
            {
                // A value that is not a T becomes null, which hides the control.
                Entity = value as T;
            }
        }

        #endregion

        protected void FireEntityChangedEvent(T item)
        {
            if (EntityChanged != null)
                EntityChanged(this, new EventArgs<T>(item));
        }

        public void AddControl(Control control)
        {
            Controls.Add(control);
        }

        public override void DataBind()
        {
            // On a postback nothing is written into the inputs unless binding is forced.
            if (!Page.IsPostBack || IsForceDataBind)
            {
                if (Entity != null)
                {
                    InitializeControls();
                    foreach (IRichInput input in Fields)
                    {
                        if (IsForBinding(input))
                            InputsUtility.InitializeControl(Entity, input, FormatProvider);
                    }
                }
            }
            base.DataBind();
        }
    }
}
