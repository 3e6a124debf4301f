using System.Collections.Generic;
using norteNia.BLL.Actions;
using norteNia.BLL.Web.UrlBuilding;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Action that leads to another page through its management controller, taking the redirection
    /// parameters gathered on the way.
    /// </summary>
    public abstract class NavigationAction : AbstractAction
    {
        private readonly IManagementController controller;
        private readonly Dictionary<string, string> redirectionParameters = new Dictionary<string, string>();

        protected NavigationAction(IManagementController controller)
        {
            this.controller = controller;
        }

        protected NavigationAction(IActionDescription actionDescription, IManagementController controller)
            : base(actionDescription)
        {
            this.controller = controller;
        }

        public IManagementController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// Parameters handed to the next page.
        /// </summary>
        public IDictionary<string, string> RedirectionParameters
        {
            get { return redirectionParameters; }
        }

        public IUrlContext UrlContext
        {
            get { return controller.UrlContext; }
        }

        public IEntityUrlBuilder UrlBuilder
        {
            get { return controller.UrlBuilder; }
        }

        /// <summary>
        /// Goes to the url with the redirection parameters.
        /// </summary>
        protected void GoToPage(string url)
        {
            controller.GoToPage(url, redirectionParameters);
        }
    }
}
