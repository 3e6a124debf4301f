/*
 * Checks the current user's permission for a module and, if allowed, has a subclass-supplied
 * exporter write the subclass's data to a file, then sends that file to the client as an Excel
 * download. Subclasses supply the permission descriptor, export directory, file name template,
 * data and exporter. ProcessRequest runs AuthorizeRequest first. A denied request is either
 * redirected to a login page or ends in a logged AuthenticationException, so no file is written
 * for it.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Authentication;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using norteNia.BLL.Constants;
using norteNia.BLL.Security;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Security;

namespace Core.Web.Objects.Handlers
{
    /// <summary>
    /// Handler to export data into Excel file.
    /// </summary>
    /// <typeparam name="T">Data type.</typeparam>
    public abstract class ExportHandler<T> : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Overwritten by every AuthorizeRequest call. It starts as Denied, so no access is assumed
        /// before the check runs.
        /// </summary>
        private PermissionTypes pagePermissions = PermissionTypes.Denied;

        protected ExportHandler()
        {

        }

        protected abstract PermissionDescriptor PermissionDescriptor { get; }
       
        protected abstract string ExportDirectory { get; }

        protected abstract string FileNameTemplate { get; }

        protected abstract ICollection<T> GetData(HttpContext context);

        protected abstract Core.DataMapping.Export.IEntityExporter<T> CreateExporter();

        public void ProcessRequest(HttpContext context)
        {
            // Must come first: a denied request is redirected with a single-argument
            // Response.Redirect, which ends the response, or an exception is thrown. Either way
            // the export below is not reached.
            AuthorizeRequest(context);

            Core.DataMapping.Export.IEntityExporter<T> exporter = CreateExporter();

            // The virtual base path and ExportDirectory are joined as plain strings, so
            // ExportDirectory must fit onto the base path, and the result is mapped to a physical
            // folder.
            string dataPath = context.Server.MapPath(Config<UrlConstants>.Current.VirtualBasePath
                                                     + ExportDirectory);

            // The exporter returns the full path of the file it wrote. Only its file-name part is
            // sent in the header, while the full path is used to stream the file.
            string fileName = exporter.ExportItems(GetData(context), dataPath, FileNameTemplate);

            context.Response.AppendHeader("Content-Disposition", "attachment;filename=" + Path.GetFileName(fileName));
            context.Response.AppendHeader("Pragma", "public");
            context.Response.AppendHeader("Expires", "0");
            context.Response.AppendHeader("Content-Description", "File Transfer");
            context.Response.ContentType = "application/ms-excel";
            context.Response.WriteFile(fileName);
            context.Response.Flush();
            context.Response.End();
        }

        /// <summary>
        /// A new handler instance is used for each request, so pagePermissions is never shared
        /// between requests.
        /// </summary>
        public virtual bool IsReusable
        {
            get { return false; }
        }

        protected virtual void AuthorizeRequest(HttpContext context)
        {
            ISystemUser user = SecurityController.CurrentUser;

            if (user != null)
            {
                pagePermissions = SecurityController.GetPermissionsForPage(user.AccountID,
                                                                       user.AccountTypeID,
                                                                       PermissionDescriptor.ModuleID);
            }
            else
            {
                pagePermissions = PermissionTypes.Denied;
            }

            if (pagePermissions == PermissionTypes.Denied)
            {
                string loginUrl = SecurityController.GetLoginUrl(PermissionDescriptor.ModuleID,
                                                                  PermissionTypes.Read,
                                                                  context.Request.Url.ToString());

                // An empty or null login URL for the module means there is nowhere to redirect, so
                // the else branch logs an exception and throws it.
                if (!string.IsNullOrEmpty(loginUrl))
                {
                    if (user != null)
                    {
                        // A signed-in user who lacks permission is signed out before being sent to
                        // the login page.
                        FormsAuthentication.SignOut();
                    }

                    // The current URL is URL-encoded and passed as the return-URL parameter.
                    UrlParameters parameters = new UrlParameters(Config<UrlConstants>.Current.ReturnUrlParameterName,
                                                                 context.Server.UrlEncode(context.Request.Url.ToString()));

                    context.Response.Redirect(UrlProvider.BuildUrlWithParams(loginUrl, parameters));
                }
                else
                {
                    AuthenticationException authenticationException = new AuthenticationException("You must be authentificated to view this page.");

                    Logger.LogException(authenticationException,
                                        string.Format("There are not login page for module {0}.",
                                                      PermissionDescriptor.ModuleID));
                    throw authenticationException;
                }
            }
        }
    }
}
