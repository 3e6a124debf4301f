/*
 * Tab strip whose write-only Items property binds the given list straight into its repeater, so
 * each assignment rebinds the tabs.
 */
namespace Core.Web.Controls.SearchResult
{
    using System.Collections.Generic;
    
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class SearchResultTabMenu : UserControl
    {
        #region Constants

        protected Repeater SearchResultTabRepeater;
        #endregion

        #region Properties

        public List<SearchResultTabMenuItem> Items
        {
            set
            {
                this.SearchResultTabRepeater.DataSource = value;
                this.SearchResultTabRepeater.DataBind();                
            }
        }

        #endregion
    }
}
