/*
 * Collects error messages from validators under a container so a pluggable renderer can display
 * them. GetErrorMessages searches ContainerToValidate, which falls back to the parent control. The
 * renderer, by default ValidationSummaryListRenderer, gets a back-reference through the Renderer
 * setter so it can call back into this summary. HeaderText and CssClass start from configured
 * messages and CSS constants.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Controls.Constants;
using norteNia.Controls.Renderers;
using norteNia.Controls.Utilities;
using norteNia.Controls.Validation;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Messages {
	public class ValidationSummary : BaseControl, IValidationSummary {
		#region Fields
		private string headerText = Config<norteNia.Core.Constants.Messages>.Current.OneOrMoreErrors;
		private string cssClass = Config<CssConstants>.Current.ValidationSummaryClass;
		private string validationGroup;
		private Control containerToValidate;
		#endregion

		#region Properties
		public string HeaderText
		{
			get { return headerText; }
			set { headerText = value; }
		}

		public override string CssClass {
			get { return cssClass; }
			set { cssClass = value; }
		}

		public string ValidationGroup {
			get { return validationGroup; }
			set { validationGroup = value; }
		}

		public Control ContainerToValidate
		{
			get 
			{
				if (containerToValidate != null)
					return containerToValidate;
				return Parent;
			}
			set { containerToValidate = value; }
		}

		public override IControlRenderer DefaultRenderer
		{
			// A new renderer instance is created on each read.
			get { return new ValidationSummaryListRenderer(); }
		}

		public override IControlRenderer Renderer
		{
			set
			{
				var renderer = value as IValidationSummaryRenderer;
				if (renderer == null)
					throw new ArgumentException("Renderer for Paginator should implement interface IValidationSummaryRenderer.");
				// The back-reference is set before the base assignment. A renderer lacking
				// IValidationSummaryRenderer is rejected with ArgumentException.
				renderer.Summary = this;
				base.Renderer = value;
			}
		}
		#endregion
		#region Methods

		public virtual IList<string> GetErrorMessages() {
			var result = new List<string>();
			// With a group, only IGroupValidator controls whose group equals it are read; without
			// one, every IValidator found is. In both cases only invalid validators with a
			// non-empty message contribute, in search order, and repeated messages are kept.
			if (!string.IsNullOrEmpty(ValidationGroup))
			{
				
				var validators = PageManager.GetControls<IGroupValidator>(ContainerToValidate, typeof(IControlContainer));
      			foreach (var validator in validators)
                {
					if (ValidationGroup.Equals(validator.ValidationGroup)
						&& !validator.IsValid
						&& !string.IsNullOrEmpty(validator.ErrorMessage))
						result.Add(validator.ErrorMessage);
				}

			}
			else
			{
				var validators = PageManager.GetControls<IValidator>(ContainerToValidate, typeof(IControlContainer));
				foreach (var validator in validators)
				{
					if (!validator.IsValid && !String.IsNullOrEmpty(validator.ErrorMessage))
						result.Add(validator.ErrorMessage);
				}
			}
			return result;
		}
		#endregion
		public ValidationSummary() {
		}
	}
}
