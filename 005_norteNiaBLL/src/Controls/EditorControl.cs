/*
 * Turns a details form into an editor that validates input, copies it into the bound entity, saves
 * it and reports an action result. Save checks validity and a non-null Entity, then raises
 * EntitySaving. It then calls SaveEntity, passes ActionResult to the application's request result,
 * and raises EntitySaved with the command result. SaveEntity runs FillEntity, which reads each
 * rich input marked for save into Entity, then the SetExtendedValues hook. It calls Entity.Save
 * only when Commit is true. Validators are attached to save fields during OnInit.
 */
using System;
using norteNia.Controls;
using norteNia.Controls.Utilities;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.Core.Logging;
using norteNia.Core.Validation;
using Inputs = norteNia.Controls.Inputs;
using norteNia.DAL.BusinessObjects;
using log4net.Core;

namespace norteNia.BLL.Controls
{
    public class EditorControl<T> : DetailsControl<T>, IEditablePlaceHolder<T>, IActionResultSource
        where T : class, IBusinessObject, new()
    {
        public event EventHandler Canceling;
        public event EventHandler<DAL.Commands.EntityActionEventArgs<T>> EntitySaved;
        public event EventHandler<EventArgs<T>> EntitySaving;

        /// <summary>
        /// Defaults to true, so a plain editor saves to storage; set false to fill the entity
        /// without writing it.
        /// </summary>
        private bool commit = true;

        public virtual void Save()
        {
            // Invalid input or a null entity ends Save silently: no events are raised and
            // ActionResult keeps its previous value.
            if (!IsValid) return;
            if (Entity == null) return;

            FireEntitySavingEvent(Entity);

            var result = SaveEntity();
            // Copied after SaveEntity so the application sees this save's descriptor; with Commit
            // false, SaveEntity assigns none, so whatever value was already there is passed on.
            if (ApplicationInstance != null)
                ApplicationInstance.RequestActionResult.ActionResult = ActionResult;

            FireEntitySavedEvent(Entity, result);
        }

        public virtual void Cancel()
        {
            FireCancelEvent();
        }

        public ActionResultDescriptor ActionResult { get; set; }

        public bool Commit
        {
            get { return commit; }
            set { commit = value; }
        }

        protected void FireCancelEvent()
        {
            // Copying the delegate to a local before the null check avoids calling a list whose
            // last subscriber was removed between the check and the call.
            var handler = Canceling;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected void FireEntitySavingEvent(T item)
        {
            var handler = EntitySaving;
            // Handlers receive the same Entity instance that SaveEntity then fills and saves.
            var args = new EventArgs<T>(item);
            if (handler != null) handler(this, args);
        }

        protected void FireEntitySavedEvent(T item, CommandResultInfo result)
        {
            var handler = EntitySaved;
            // The command result travels in the args so listeners can tell a failed save from a
            // successful one.
            var args = new DAL.Commands.EntityActionEventArgs<T>(item) {ActionResult = result};
            if (handler != null)
                handler(this, args);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Validators are attached after base initialization, so Fields and ValidatorProvider
            // must be ready by then.
            InitializeValidators();
        }

        private void InitializeValidators()
        {
            if (ValidatorProvider == null) return;

            // With no rule set configured, the provider's default is used and stored back on the
            // control.
            if (string.IsNullOrEmpty(ValidationRuleSet)) ValidationRuleSet = ValidatorProvider.DefaultRuleset;

            foreach (Inputs.IRichInput ri in Fields)
                if (ri.Template.IsForSave)
                {
                    // Only fields flagged IsForSave get validators, looked up by the template's
                    // property name within the chosen rule set.
                    var validators = ValidatorProvider.GetValidators(ri.Template.PropertyName, ValidationRuleSet);
                    foreach (IExtendedValidator v in validators)
                    {
                        // Each validator gets the field's display name before it is added to that
                        // field's template.
                        v.DisplayName = ri.Template.DisplayName;
                        ri.Template.Validators.Add(v);
                    }
                }
        }

        /// <summary>
        /// An input counts for saving only when it exists, has a property name and is flagged
        /// IsForSave; FillEntity filters with this.
        /// </summary>
        public static bool IsForSave(Inputs.IRichInput input)
        {
            return input != null && input.Template.PropertyName != null && input.Template.IsForSave;
        }

        /// <summary>
        /// Description: method to save the entity - called on the save event. will fill and save the entity and set action results.
        /// </summary>
        public virtual CommandResultInfo SaveEntity()
        {
            FillEntity();
            SetExtendedValues();

            // Starts as success, so with Commit false the method reports success without touching
            // storage.
            var result = new CommandResultInfo(CommandResults.Success);

            if (Commit)
            {
                result = Entity.Save();
                if (result.IsSuccess)
                {
                    ActionResult = new ActionResultDescriptor(ActionResults.Success, 
                                   Core.Config.Constants.Config<Core.Constants.Messages>.Current.SuccessfulMessage);

                    return result;
                }

                // The raw failure description goes only to the log; the user sees the configured
                // error template formatted with SupportEmail.
                Logger.Log(Level.Error, result.Description);
                ActionResult = new ActionResultDescriptor(ActionResults.Error,
                               string.Format(Core.Config.Constants.Config<Core.Constants.Messages>.Current.SomeErrorMessageTemplate, SupportEmail));
            }

            return result;
        }

        public virtual void FillEntity()
        {
            // Inputs are found through PageManager here, not through the Fields list used when
            // attaching validators.
            var items = PageManager.GetControls(this, typeof (Inputs.IRichInput), typeof(IControlContainer));
            foreach (Inputs.IRichInput item in items)
            {
                if (IsForSave(item))
                    InputsUtility.ReadControlData(Entity, item);
            }
        }

        /// <summary>
        /// Empty hook run after FillEntity and before the save, for subclasses to set values that
        /// no input carries.
        /// </summary>
        protected virtual void SetExtendedValues(){}
    }
}
