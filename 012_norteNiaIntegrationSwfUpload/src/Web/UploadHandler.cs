/*
 * Accepts an uploaded file over HTTP and adds it to a FileCollection kept in session state.
 * ProcessRequest finds the collection by a key posted in the form and checks the current user's
 * permission for the collection's module. It then passes the posted file to the collection and
 * writes the returned File as JSON. A missing collection, a missing file or an exception gives
 * 500, and missing permission gives 403.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using log4net;
using norteNia.BLL.Security;
using norteNia.Integration.SwfUpload.Config;
using norteNia.Integration.SwfUpload.Model;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;

namespace norteNia.Integration.SwfUpload.Web
{
    /// <summary>
    /// IRequiresSessionState makes context.Session available for the collection lookup.
    /// </summary>
    public class UploadHandler : IHttpHandler, IRequiresSessionState
    {
        #region Constants

        /// <summary>
        /// Tells ASP.NET that instances can be reused, so the serializer field is shared across
        /// requests.
        /// </summary>
        private const bool isReusable = true;

        #endregion

        #region Fields

        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();

        #endregion

        #region Properties

        public bool IsReusable
        {
            get { return isReusable; }
        }

        #endregion

        #region Methods

        public void ProcessRequest(HttpContext context)
        {
            try
            {
                FileCollection collection = GetFileCollection(context);

                // Null covers a missing key, a missing session entry and an entry of another type.
                if (collection != null)
                {
                    if (CheckCredentials(collection.ModuleID, collection.MinimalPermissionLevel))
                    {
                        UploadFile(context, collection);
                    }
                    else
                    {
                        context.Response.StatusCode = 403;
                        context.Response.Write("You does not have permissions to access this resource.");
                    }
                }
                else
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write("Some error was occured on saving uploaded image.");
                }
            }
            catch (Exception exception)
            {
                ILog log = log4net.LogManager.GetLogger("UploadService");
                log.Error("Some error was occured on saving uploaded image.", exception);

                context.Response.StatusCode = 500;
                context.Response.Write("Some error was occured on saving uploaded image.");
            }
            finally
            {
                // Response.End runs on every path and throws ThreadAbortException, which the catch
                // above does not log because it is raised in finally.
                context.Response.End();
            }
        }

        private void UploadFile(HttpContext context, FileCollection collection)
        {
            // Reads the file from the field named by FiledataKey ("Filedata" by default).
            HttpPostedFile file = context.Request.Files[Config<ServerConstants>.Current.FiledataKey];

            if (file != null)
            {
                // "C:\pics\cat.jpg" becomes name "cat.jpg", with any client directory stripped,
                // and title "cat".
                File outputFile = collection.AddFile(file.InputStream, System.IO.Path.GetFileName(file.FileName), GetTitle(file), context);

                context.Response.StatusCode = 200;
                context.Response.Write(serializer.Serialize(outputFile));
            }
            else
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Some error was occured on saving uploaded image.");
            }
        }

        private bool CheckCredentials(int? moduleID, PermissionTypes minimalPermissionLevel)
        {
             ISystemUser user = SecurityController.CurrentUser;

            // Without a current user access is denied; with a user and no module ID it is granted
            // without a page check.
            bool result = user != null;

            if (result && moduleID.HasValue)
            {
                PermissionTypes permissions = SecurityController.GetPermissionsForPage(user.AccountID, user.AccountTypeID, moduleID);
                // Compares the enum's underlying values, so access passes only when the page
                // permission is numerically at least the required level.
                result = permissions >= minimalPermissionLevel;
            }

            return result;
        }

        private FileCollection GetFileCollection(HttpContext context)
        {
            FileCollection result = null;
            string key = context.Request.Form[Config<ServerConstants>.Current.FileCollectionKey];

            if (!string.IsNullOrEmpty(key))
            {
                // The "as" cast returns null instead of throwing when the stored object is not a
                // FileCollection.
                result = context.Session[key] as FileCollection;
            }

            return result;
        }

        private string GetTitle(HttpPostedFile file)
        {
            return System.IO.Path.GetFileNameWithoutExtension(file.FileName);
        }

        #endregion
    }
}
