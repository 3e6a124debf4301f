using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using System.Web.UI;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Base class for a columns in the form of a clickable icons.
	/// </summary>
	public class ActionColumn:BaseColumn, IPermissionControl
	{
		private string toolTip = string.Empty;
		private string inactiveToolTip = string.Empty;
		private PermissionTypes controlPermission = PermissionTypes.Write;
		/// <summary>
		/// Both levels default to Execute, so the column is shown unless a subclass or caller
		/// lowers the minimum or the user's level is set below it.
		/// </summary>
		private PermissionTypes minimalPermissionLevel = PermissionTypes.Write;
		
		/// <summary>
		/// The title of the column.
		/// </summary>
		public virtual string Title { get; set; }

		/// <summary>
		/// Tootip for the image.
		/// </summary>
		public virtual string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value; }
		}

		/// <summary>
		/// Tootip for the image when it's in inactive state.
		/// </summary>
		public virtual string InactiveToolTip
		{
			get { return inactiveToolTip; }
			set { inactiveToolTip = value; }
		}

		/// <summary>
		/// Permission level as defined for current user.
		/// </summary>
		public PermissionTypes ControlPermission
		{
			get	{return controlPermission;}
			set	{controlPermission = value;}
		}

		/// <summary>
		/// Minimal permission level to have this control rendered.
		/// </summary>
		public PermissionTypes MinimalPermissionLevel
		{
			get { return minimalPermissionLevel; }
			set { minimalPermissionLevel = value; }
		}

		/// <summary>
		/// Comparing minimal permission level against user's one determines
		/// if the column is visible.
		/// </summary>
		public override bool Visible
		{
			get
			{
				// A minimum above the user's level hides the column whatever Visible was set to;
				// the setter still stores the value so it comes back once the permission allows.
				if (MinimalPermissionLevel > ControlPermission)
				{
					return false;
				}

				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Allows to add custom rendering to the column.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="writer"></param>
		/// <param name="onClickScript"></param>
		public virtual void RenderValue(IBusinessObject item, HtmlTextWriter writer, string onClickScript)
		{
			// The class attribute must be added before RenderBeginTag, because attributes are
			// attached to the next tag written.
			AddClassAttribute(writer, item);
			if(!string.IsNullOrEmpty(onClickScript))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onClickScript);
			}

			// Only one tooltip is added: the active one for active rows, otherwise the inactive
			// one, and neither when no tooltip provider is configured.
			if(IsActive(item) && !string.IsNullOrEmpty(ToolTip)&&
				ApplicationInstance.Instance.ToolTipProvider != null)
			{
				ApplicationInstance.Instance.ToolTipProvider.AddToolTip(writer, ToolTip);
			}
			else if (!IsActive(item) && !string.IsNullOrEmpty(InactiveToolTip)&&
				ApplicationInstance.Instance.ToolTipProvider != null)
			{
				ApplicationInstance.Instance.ToolTipProvider.AddToolTip(writer, InactiveToolTip);
			}

			// The image is a blank placeholder; the icon itself is expected to come from the CSS
			// class.
			string url = ApplicationInstance.ApplicationPath +
				Config<GridConfig>.Current.BlankImagePath;
			writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
			// Alt always uses the active tooltip, even when the row is inactive.
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, ToolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		private void AddClassAttribute(HtmlTextWriter writer, IBusinessObject item)
		{
			bool active = IsActive(item);
			// Inactive rows and non-clickable columns both get InactiveCssClass, which is empty by
			// default.
			if (IsClickable && active)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			}
			else
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, InactiveCssClass);
			}
		}
	}
}
