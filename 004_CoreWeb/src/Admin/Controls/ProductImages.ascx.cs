using System;
using System.Collections.Generic;
using System.Web.UI;
using Core.DBO.Entity.Media;
using Core.Web.Constants;
using Core.Web.Objects.Upload;
using norteNia.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls
{
	/// <summary>
	/// Represents the collection of product images.
	/// </summary>
	public partial class ProductImages : BaseControl
	{
		#region Properties

		/// <summary>
		/// Gets or sets the collection with product images.
		/// </summary>
		/// <value>The images.</value>
		public List<IImage> Images
		{
			get { return images; }
			set 
			{ 
				// Setting null stores an empty list, so the repeater always receives a list.
				images = value;
				if(value == null)
				{
					images = new List<IImage>();
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the image.
		/// </summary>
		public int ImageWidth
		{
			get { return imageWidth; }
			set { imageWidth = value; }
		}

		/// <summary>
		/// Gets or sets the height of the image.
		/// </summary>
		public int ImageHeight
		{
			get { return imageHeight; }
			set { imageHeight = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this control is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return Images == null || Images.Count == 0; }
		}

		/// <summary>
		/// Gets or sets the descriptor of the product images.
		/// </summary>
		/// <remarks>
		/// Injected dependency.
		/// </remarks>
		public IExtendedImageDescriptor ImageDescriptor { get; set; }
		#endregion

		#region Event Handling

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The LightBox script is added during Init so the reference is in place before the
			// ScriptManager renders.
			AddScriptReferences();
		}

		/// <summary>
		/// Fills in the data.
		/// </summary>
		/// <param name="e"><see cref="Load"/></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The control binds on every load, including postbacks, so Images must be assigned
			// before Load to appear.
			DataBind();
		}

		/// <summary>
		/// Binds the repeater.
		/// </summary>
		public override void DataBind()
		{
			// The repeater source is set before base.DataBind so that the bind uses the current
			// Images.
			ImagesRepeater.DataSource = Images;
			base.DataBind();
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// Adds the required script references.
		/// </summary>
		private void AddScriptReferences()
		{
			ScriptManager mgr = ScriptManager.GetCurrent(Page);
			if (mgr != null)
			{
				mgr.Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<JSConstants>.Current.LightBoxScriptFileName));
			}
			else
			{
				Page.ClientScript.RegisterClientScriptInclude(Config<JSConstants>.Current.LightBoxScriptKey, norteNia.BLL.Web.BaseApplication.ApplicationPath + Config<JSConstants>.Current.LightBoxScriptFileName);
			}
		}

		/// <summary>
		/// Gets the URL for the specified image.
		/// </summary>
		/// <param name="imageName">Name of the image.</param>
		/// <returns>The corresponding URL.</returns>
		protected string GetImageUrl(string imageName)
		{
			string result = string.Empty;
			// A null or empty name gives an empty string without touching ImageDescriptor. Any
			// non-empty name requires ImageDescriptor to be set.
			if (!string.IsNullOrEmpty(imageName))
			{
				result = ImageDescriptor.GetMainImageUrl(imageName);
			}
			return result;
		}

		/// <summary>
		/// Gets the URL for the specified thumbnail.
		/// </summary>
		/// <param name="imageName">Name of the image.</param>
		/// <returns>The corresponding URL.</returns>
		protected string GetThumbnailImageUrl(string imageName)
		{
			string result = string.Empty;
			if (!string.IsNullOrEmpty(imageName))
			{
				// The thumbnail uses the details-size URL from the descriptor.
				result = ImageDescriptor.GetDetailsImageUrl(imageName);
			}
			return result;
		}
		#endregion

		#region Fields
		private List<IImage> images = new List<IImage>();
		/// <summary>
		/// The default display size is 140 by 140.
		/// </summary>
		private int imageWidth = 140;
		private int imageHeight = 140;
		#endregion
	}
}
