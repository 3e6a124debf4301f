using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Discount;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.Customers
  {
  /// <summary>
  /// This is the editing control for assigned customer discount codes.
  /// </summary>
	public class CustomerDiscountCodesEditor : BindingEditorControl<Customer, DiscountCode, DiscountCodeCustomer>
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
      // As with category products, the reversed flag must be set before base.OnInit uses it.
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
