/*
 * Prepares an AjaxTree for reordering categories. It loads the jQuery UI core and sortable
 * scripts, sets the tree image folder and registers the category service under "Category".
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System;
  using System.Web.UI;
  using norteNia.BLL.Web;
  using Core.DBO.Entity.Categories;
  using norteNia.Controls;
  using norteNia.ExtendedControls.Tree;

  public class CategoryReorderTree : BaseControl
  {
    protected AjaxTree CategoryTree;

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      // Core is added before sortable, which builds on it. GetCurrent is used without a null
      // check, so the page must contain a ScriptManager.
      ScriptReference jUICore = new ScriptReference(BaseApplication.ApplicationPath + "Files/js/ui.core.js");
      ScriptManager.GetCurrent(this.Page).Scripts.Add(jUICore);

      ScriptReference jUISortable = new ScriptReference(BaseApplication.ApplicationPath + "Files/js/ui.sortable.js");
      ScriptManager.GetCurrent(this.Page).Scripts.Add(jUISortable);

      this.CategoryTree.ImageDirectory = BaseApplication.ApplicationPath + "admin/Files/images/tree/";
      base.ApplicationInstance.TreeServiceProvider.RegisterService("Category", Core.DBO.Service.Categories.CategoryService.Instance);
    }
  }
}
