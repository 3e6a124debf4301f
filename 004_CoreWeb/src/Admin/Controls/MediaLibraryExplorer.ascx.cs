using System;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Controls;
using norteNia.BLL.Actions;
using norteNia.Controls;

namespace Core.Web.Admin.Controls
{
	public partial class MediaLibraryExplorer : BaseControl
	{
		#region Protected members

		/// <summary>
		/// Gets the tree view contained within control.
		/// </summary>
		public Objects.Controls.MediaLibraryExplorer.MediaLibraryTreeView TreeView
		{
			// Exposed so pages can reach the media tree, which the designer declares as protected.
			get { return MediaLibrary; }
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			var context = Context.ApplicationInstance as norteNia.Core.NorteNiaHttpApplication;
			if (context != null)
			{
				// The result view gets the request's action result as its source only when the
				// application is an NorteNiaHttpApplication.
				CustomActionResult.ActionResultSource = context.RequestActionResult;
			}
			AddActionButtons();
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Adds the action buttons to the tree.
		/// </summary>
		private void AddActionButtons()
		{
			Product product = Global.EntityStorage.GetBean<Product>().CurrentItem;
			int? productID;
			// Buttons are added only for a current product that has an ID; otherwise the panel
			// stays empty.
			if (product != null && (productID = product.ProductID) != null)
			{
				var application = Context.ApplicationInstance as norteNia.Core.NorteNiaHttpApplication;
				if (application != null)
				{
					// Save needs the application instance, so it is skipped when none is
					// available, while Cancel is still added.
					var save = new SaveImagesFromLibraryAction(MediaLibrary, application, base.Server, product);
					var saveButton = new ActionButton(save);
					Buttons.AddButton(saveButton);
				}
				var cancel = new CancelAddingLibraryImagesAction(product.ProductID.Value);
				var cancelButton = new ActionButton(cancel);
				Buttons.AddButton(cancelButton);
			}
		}

		#endregion
	}
}
