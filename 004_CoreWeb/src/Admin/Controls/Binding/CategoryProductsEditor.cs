using System;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding
	{
	/// <summary>
	/// This is an editor control for managing all assigned products to a category.
	/// </summary>
  public class CategoryProductsEditor : BindingEditorControl<Category, Product, ProductCategory>
		{
		#region Controls

		#endregion

		#region Constructors & Destructors

	    /// <summary>
	    /// Registers event handlers for the control.
	    /// </summary>
	    /// <param name="e">Standard event arguments</param>
	    protected override void OnInit(EventArgs e)
	      {
	      // The reversed flag must be set before base.OnInit, because the base class uses it while
	      // it sets up the binding.
	      this.ReversedBindingEntity = true;

	      base.OnInit(e);
	      }

	  #endregion
	  #region Public members

		#endregion

		#region Private members

	  #endregion
	  }
	}
