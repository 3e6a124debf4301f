namespace Core.Web.Admin.Controls.Popup
{
	public partial class CustomPopup
	{
		protected global::norteNia.BLL.Ajax.UpdatePanel PopupUpdatePanel;

		protected global::System.Web.UI.WebControls.PlaceHolder InnerArea;

		protected global::System.Web.UI.HtmlControls.HtmlInputHidden PopupParentIDHiddenField;
	}
}
