namespace norteNia.ExtendedControls.Inputs
{
	using System.Web.UI;

	using norteNia.Controls;
	using Inp = norteNia.Controls.Inputs;
	
	/// <summary>
	///		Расширенный интерфейс элемента ввода. Поддерживает механизм валидации ввода.
	/// </summary>
	public interface IExtendedInput : Inp.IValidatorInput
	{
		/// <summary>
		/// Adds this input to the given page container, so one call places it where a validated
		/// data-entry form needs it.
		/// </summary>
		void AddToContainer(Control container);
		bool Enabled { get; set; }
	}
}
