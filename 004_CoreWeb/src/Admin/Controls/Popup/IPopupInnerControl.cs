namespace Core.Web.Admin.Controls.Popup
{
	/// <summary>
	/// Control loaded into the inner area of a popup; it is given the popup that hosts it.
	/// </summary>
	public interface IPopupInnerControl
	{
		IPopupContainer ParentWindow { get; set; }
	}
}
