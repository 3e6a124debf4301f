/*
 * Tree control base that, after the base initialization, points an optional action result view at
 * the tree; subclasses configure Tree before calling it.
 */
namespace Core.Web.Objects.Controls
{
  using System;
  using norteNia.DAL.BusinessObjects;
  using norteNia.BLL.Controls;
  using Core.Web.Admin.PageElements;

  public class CoreTreeControl<T> : TreeControl<T> where T : class, IBusinessObject, new ()
  {
    protected ActionResultView CustomActionResult;

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      if (this.CustomActionResult != null)
      {
        this.CustomActionResult.ActionResultSource = this.Tree;
      }
    }
  }
}
