  /*
   * Code-behind for an admin user control whose page load handler does nothing.
   */
  using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Core.Web.Admin.Controls {
  public partial class Limitations : System.Web.UI.UserControl  {
    protected void Page_Load(object sender, EventArgs e) {
      
    }
  }
}
