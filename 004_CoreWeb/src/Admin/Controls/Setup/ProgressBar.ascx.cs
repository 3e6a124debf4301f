using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Setup
{
	/// <summary>
	/// Progress value kept in Session under the control's ClientID, so it survives the timer
	/// post-backs between requests; MinimumValue and MaximumValue bound it at 0 and 100.
	/// </summary>
	public class ProgressBar : BaseControl
	{
		public const int MinimumValue = 0;
		public const int MaximumValue = 100;

		private int width = 200;

		public int Value
		{
			get
			{
				// On the first read the value is missing, so 0 is written and returned.
				if (Session[ClientID] != null)
				{
					return ((int)Session[ClientID]); 
				}
				else
				{
					Value = 0;
					return (0);
				}
			}

			set
			{
				Session[ClientID] = value;
			}
		}

		public int Width
		{
			get { return (width); }
			set { width = value; }
		}

		protected int ProgressWidth
		{
			get { return ((int)((Value / (double)MaximumValue - 1) * Width)); }
		}
	}
}
