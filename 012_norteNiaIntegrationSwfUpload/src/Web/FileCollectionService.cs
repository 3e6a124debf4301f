/*
 * Answers JSON requests that change one file in a FileCollection kept in the user's session:
 * removing it, flagging it deleted, clearing that flag, or making it the main file. Each handler
 * reads collectionKey and uniqueFileID from the request, loads the collection from session under
 * that key, checks the caller against the collection's ModuleID and MinimalPermissionLevel, then
 * edits the matching File in memory. Missing parameters, an unknown key or no matching file yield
 * a shared error result and are logged, while a failed credential check throws instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using log4net.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Security;
using norteNia.Integration.SwfUpload.Model;

namespace norteNia.Integration.SwfUpload.Web
{
    /// <summary>
    /// IRequiresSessionState gives the handlers read-write access to Session, where the collections
    /// are stored.
    /// </summary>
    public class FileCollectionService : HttpService, IRequiresSessionState
    {
        #region Constants

        /// <summary>
        /// IsReusable is true, so one instance may serve many requests; the only field is the
        /// handler table built once in the constructor, and handlers keep request data in locals.
        /// </summary>
        private const bool isReusable = true;

        public const string DeleteRequest = "Delete";
        public const string MarkAsDeletedRequest = "MarkAsDeleted";
        public const string RestoreRequest = "Restore";
        public const string SetMainRequest = "SetMain";

        public const string CollectionKeyParam = "collectionKey";
        public const string UniqueFileIDParam = "uniqueFileID";

        /// <summary>
        /// Built once when the type is first used, so the messages are read from configuration then
        /// and later changes aren't picked up; every success from all four handlers returns this
        /// one instance.
        /// </summary>
        private static readonly ActionResult successDeleteActionResult = new ActionResult(true, Config<Messages>.Current.DeleteSuccessMessage);
        private static readonly ActionResult errorActionResult = new ActionResult(false, Config<Messages>.Current.OneOrMoreErrors);
        #endregion

        #region Fields

        private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

        #endregion

        #region Properties

        public override bool IsReusable
        {
            get { return isReusable; }
        }

        public override Dictionary<string, HttpRequestHandler> Handlers
        {
            get { return handlers; }
        }

        #endregion

        /// <summary>
        /// Maps each request name constant to its method, all answered as JSON; Dictionary.Add
        /// throws on a duplicate name, so the constants must stay distinct.
        /// </summary>
        public FileCollectionService()
            : base()
        {
            handlers.Add(DeleteRequest, new HttpRequestHandler(Delete, HttpResponseType.JSON));
            handlers.Add(MarkAsDeletedRequest, new HttpRequestHandler(MarkAsDeleted, HttpResponseType.JSON));
            handlers.Add(RestoreRequest, new HttpRequestHandler(Restore, HttpResponseType.JSON));
            handlers.Add(SetMainRequest, new HttpRequestHandler(SetMain, HttpResponseType.JSON));
        }

        private object Delete(HttpRequest request)
        {
            string collectionKey = GetRequestStringParam(request, CollectionKeyParam);
            string uniqueFileID = GetRequestStringParam(request, UniqueFileIDParam);

            // Starts as the error result and is replaced only on a match, so missing parameters,
            // an unknown key or no matching file all answer with it.
            ActionResult result = errorActionResult;

            if (string.IsNullOrEmpty(collectionKey) || string.IsNullOrEmpty(uniqueFileID))
            {
                Logger.Log(Level.Error, "You must specify collectionKey and uniqueFileId to delete file.");
            }
            else
            {
                FileCollection fileCollection = HttpContext.Current.Session[collectionKey] as FileCollection;
                if (fileCollection == null)
                {
                    Logger.Log(Level.Error, string.Format("Could not load collection by key (collectionKey = {0}).", collectionKey));
                }
                else
                {
                    // When the check fails it throws UnauthorizedAccessException rather than
                    // returning the error result, so nothing below runs for that caller.
                    CheckCredentials(fileCollection.ModuleID, fileCollection.MinimalPermissionLevel);

                    // Loops over an array copy so removing from Files mid-loop doesn't break
                    // enumeration; only the first file with the ID is removed, and only from the
                    // in-memory list, not from disk.
                    foreach (File file in fileCollection.Files.ToArray())
                    {
                        if (uniqueFileID.Equals(file.UniqueID))
                        {
                            fileCollection.Files.Remove(file);
                            result = successDeleteActionResult;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private object MarkAsDeleted(HttpRequest request)
        {
            string collectionKey = GetRequestStringParam(request, CollectionKeyParam);
            string uniqueFileID = GetRequestStringParam(request, UniqueFileIDParam);

            ActionResult result = errorActionResult;

            if (string.IsNullOrEmpty(collectionKey) || string.IsNullOrEmpty(uniqueFileID))
            {
                Logger.Log(Level.Error, "You must specify collectionKey and uniqueFileId to mark file as deleted.");
            }
            else
            {
                FileCollection fileCollection = HttpContext.Current.Session[collectionKey] as FileCollection;
                if (fileCollection == null)
                {
                    Logger.Log(Level.Error, string.Format("Could not load collection by key (collectionKey = {0}).", collectionKey));
                }
                else
                {
                    CheckCredentials(fileCollection.ModuleID, fileCollection.MinimalPermissionLevel);

                    foreach (File file in fileCollection.Files)
                    {
                        if (uniqueFileID.Equals(file.UniqueID))
                        {
                            // Only flags the record; it stays in Files, so Restore can clear the
                            // flag later.
                            file.IsDeleted = true;
                            result = successDeleteActionResult;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private object Restore(HttpRequest request)
        {
            string collectionKey = GetRequestStringParam(request, CollectionKeyParam);
            string uniqueFileID = GetRequestStringParam(request, UniqueFileIDParam);

            ActionResult result = errorActionResult;

            if (string.IsNullOrEmpty(collectionKey) || string.IsNullOrEmpty(uniqueFileID))
            {
                Logger.Log(Level.Error, "You must specify collectionKey and uniqueFileId to restore file.");
            }
            else
            {
                FileCollection fileCollection = HttpContext.Current.Session[collectionKey] as FileCollection;
                if (fileCollection == null)
                {
                    Logger.Log(Level.Error, string.Format("Could not load collection by key (collectionKey = {0}).", collectionKey));
                }
                else
                {
                    CheckCredentials(fileCollection.ModuleID, fileCollection.MinimalPermissionLevel);

                    foreach (File file in fileCollection.Files)
                    {
                        if (uniqueFileID.Equals(file.UniqueID))
                        {
                            file.IsDeleted = false;
                            result = successDeleteActionResult;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private object SetMain(HttpRequest request)
        {
            string collectionKey = GetRequestStringParam(request, CollectionKeyParam);
            string uniqueFileID = GetRequestStringParam(request, UniqueFileIDParam);

            ActionResult result = errorActionResult;

            if (string.IsNullOrEmpty(collectionKey) || string.IsNullOrEmpty(uniqueFileID))
            {
                Logger.Log(Level.Error, "You must specify collectionKey and uniqueFileId to set file main.");
            }
            else
            {
                FileCollection fileCollection = HttpContext.Current.Session[collectionKey] as FileCollection;
                if (fileCollection == null)
                {
                    Logger.Log(Level.Error, string.Format("Could not load collection by key (collectionKey = {0}).", collectionKey));
                }
                else
                {
                    CheckCredentials(fileCollection.ModuleID, fileCollection.MinimalPermissionLevel);

                    // No break here: every file is visited, so the match becomes main and every
                    // other file is cleared. With A, B, C where B is main, asking for C leaves
                    // only C main; with an unknown ID all are cleared and the error result is
                    // returned.
                    foreach (File file in fileCollection.Files)
                    {
                        if (uniqueFileID.Equals(file.UniqueID))
                        {
                            file.IsMain = true;
                            result = successDeleteActionResult;
                        }
                        else
                        {
                            file.IsMain = false;
                        }
                    }
                }
            }

            return result;
        }

        private void CheckCredentials(int? moduleID, PermissionTypes minimalPermissionLevel)
        {
            ISystemUser user = SecurityController.CurrentUser;

            // A missing user always fails. With no ModuleID any logged-in user passes; otherwise
            // the page permission must be at least the minimum, compared by the enum's underlying
            // values, so with the default Read a permission below Read fails.
            bool result = user != null;

            if (result && moduleID.HasValue)
            {
                PermissionTypes permissions = SecurityController.GetPermissionsForPage(user.AccountID, user.AccountTypeID, moduleID);
                result = permissions >= minimalPermissionLevel;
            }

            if (!result)
            {
                DropUnauthorizedException(user, moduleID);
            }
        }

        private void DropUnauthorizedException(ISystemUser currentUser, int? moduleID)
        {
            string message;

            // Always throws; the message depends only on whether someone is logged in, and a null
            // ModuleID is formatted as empty text.
            if (currentUser == null)
            {
                message = string.Format("You must be logged in for access to requested module (ModuleID = {0}).", moduleID);
            }
            else
            {
                message = string.Format("Currently logged in user (AccountID = {0}) does not have access to requested module (ModuleID = {1}).", currentUser.AccountID, moduleID);
            }

            throw new UnauthorizedAccessException(message);
        }

    }
}
