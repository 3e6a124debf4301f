using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// Base class for input columns which copy fields from the regular page inputs
	/// to the grid's inputs.
	/// </summary>
	public abstract class ClonerInputColumn:InputColumn
	{
		/// <summary>
		/// Tracks every input created so far and whether it has been added to a container; a later
		/// template assignment recopies to all of them.
		/// </summary>
		private readonly Dictionary<IValidatorInput, bool> inputsAddedToContainer = new Dictionary<IValidatorInput, bool>();
		private IValidatorInput templateInput;
		
		/// <summary>
		/// Stores a reference to the regular input part used as property copying template.
		/// </summary>
		public IValidatorInput TemplateInput
		{
			get
			{
				if (templateInput == null)
				{
					// Without an assigned template, a default input is created to act as one.
					templateInput = CreateInput();
				}

				return templateInput;
			}
			set
			{
				templateInput = value;

				//copy the template to all of the inputs created so far
				IValidatorInput destinationInput;
				bool addedToContainer;
				foreach (KeyValuePair<IValidatorInput, bool> item in inputsAddedToContainer)
				{
					destinationInput = item.Key;
					addedToContainer = item.Value;

					// Inputs not yet added get the pre-container copy; inputs already in a
					// container get the post-container copy only.
					CopyInput(templateInput, destinationInput, !addedToContainer);
				}
			}
		}

		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public override IValidatorInput CreateControl(int? primaryKey)
		{
			IValidatorInput input = CreateInput();
			// Add throws if the same input is registered twice; CreateInput must return a new
			// instance each time.
			inputsAddedToContainer.Add(input, false);
			// Uses the property, not the field, so a default template exists before the first
			// copy.
			CopyInput(TemplateInput, input, true);

			return input;
		}

		/// <summary>
		/// Adds the input to the container and copies the template's data to it.
		/// </summary>
		/// <param name="container"></param>
		/// <param name="input"></param>
		public override void AddToContainer(IControlContainer container, IValidatorInput input)
		{
			base.AddToContainer(container, input);
			inputsAddedToContainer[input] = true;
			// Uses the field, so the template may still be null here if none was created or
			// assigned; subclasses must handle a null source in the post-container copy.
			CopyInput(templateInput, input, false);
		}

		/// <summary>
		/// Create an instance of the any regular input part.
		/// </summary>
		/// <returns></returns>
		protected abstract IValidatorInput CreateInput();
		
		/// <summary>
		/// Copy all think which are necessary to make grid's input behave as desired.
		/// </summary>
		/// <param name="sourceInput"></param>
		/// <param name="destinationInput"></param>
		/// <param name="calledBeforeAddingToContainer"></param>
		protected abstract void CopyProperties(IValidatorInput sourceInput, IValidatorInput destinationInput, bool calledBeforeAddingToContainer);

		/// <summary>
		/// Copy data to the input, e.g. list of the choices in case if grid's input is a drop down list.
		/// </summary>
		/// <param name="sourceInput"></param>
		/// <param name="destinationInput"></param>
		/// <param name="calledBeforeAddingToContainer"></param>
		protected abstract void CopyData(IValidatorInput sourceInput, IValidatorInput destinationInput, bool calledBeforeAddingToContainer);

		private void CopyInput(IValidatorInput sourceInput, IValidatorInput destinationInput, bool calledBeforeAddingToContainer)
		{
			// Properties are copied before data so that data binding sees the copied data source
			// and fields.
			CopyProperties(sourceInput, destinationInput, calledBeforeAddingToContainer);
			CopyData(sourceInput, destinationInput, calledBeforeAddingToContainer);
		}
	}
}
