/*
 * Label with the configured admin class that appends the hide-row class during pre-render when its
 * text is empty. Through IExtendedInput it can add itself to a container.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;

namespace Core.Web.Objects.Controls
{
	public class Label : norteNia.Controls.Inputs.Label, IExtendedInput
	{
		public Label()
		{
			CssClass = Config<CssConstants>.Current.AdminLabelClass;
		}

		public void AddToContainer( Control container )
		{
			container.Controls.Add( this );
		}

		protected override void OnPreRender( System.EventArgs e )
		{
			base.OnPreRender( e );

			if( string.IsNullOrEmpty( Text ) )
			{
				CssClass = string.Format( "{0} {1}", CssClass, Config<CssConstants>.Current.HideRowClass );
			}
		}
	}
}
