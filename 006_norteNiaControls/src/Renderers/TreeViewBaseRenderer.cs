/*
 * Abstract base for renderers of TreeView controls over business objects, carrying only the Tree
 * property that subclasses render from.
 */
using System.Web.UI;
using norteNia.Core.Constants;
using norteNia.Core.Model;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.TreeColumns;
using norteNia.Controls.Constants;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Renderers
{
  public abstract class TreeViewBaseRenderer<T >: AbstractControlRenderer where T: class, IBusinessObject, new()
  {
    public TreeView<T> Tree { get; set; }
  }
}
