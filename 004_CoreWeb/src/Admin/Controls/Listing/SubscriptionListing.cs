/*
 * Listing grid of subscriptions, searched through one text box.
 */
namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for SubscriptionListing.
	/// </summary>
	public class SubscriptionListing : Objects.Controls.CoreListingControl<Core.DBO.Entity.Subscriptions.Subscription>
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion
	}
}
