/*
 * Shows the logged-in administrator's personal notes, newest first, and handles postback actions
 * to add a note, delete one, or toggle its done flag. Every query and delete is filtered by the
 * current account's ID, so a user only touches their own notes. OnInit registers the action
 * handlers and wires the Add anchor. OnLoad then binds the repeater, unless the site is in setup
 * mode or nobody is logged in.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Notes;
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Core.Utilities;
using Core.Web.Constants.UI;
using Expression = norteNia.DAL.Queries.Expressions.Expression;

namespace Core.Web.Admin.PageElements
{
    public class Notes : BaseControl
    {
        protected Objects.Controls.TextBox NoteDescription;
        protected HtmlAnchor Add;
        protected Repeater NotesTable;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Delete and check are registered by pattern. The row links built by
            // GetDeleteEventReference and GetCheckEventReference post their template with the note
            // ID filled in, and the handlers read that ID from IndexActionParameter.
            AddHandler("Add", AddItem);
            AddHandler(Constants.Actions.Current.DeleteItemPattern, DeleteItem);
            AddHandler(Constants.Actions.Current.CheckItemPattern, CheckItem);

            // The postback argument "Add" is the same name the handler was registered under above.
            Add.Attributes["onclick"] = GetPostBackEventReference("Add");
            Add.Title = ActionsUI.Current.AddActionTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no user, or in setup mode, the repeater is never bound and renders no rows.
            if (!Global.IsSetupMode && SecurityController.CurrentUser != null)
            {
                NotesTable.DataSource = Factory<Note>.Current.GetItems(Expression.Equal("Account.AccountID", SecurityController.CurrentUser.AccountID),
                                                                Order.Desc("Date"));
                NotesTable.DataBind();
            }
        }

        /// <summary>
        /// The ID comes from data binding and is formatted into CheckItemTemplate. The result is
        /// wrapped as a postback reference.
        /// </summary>
        protected string GetCheckEventReference(object id)
        {
            return GetPostBackEventReference(string.Format(Constants.Actions.Current.CheckItemTemplate, id));
        }

        protected string GetDeleteEventReference(object id)
        {
            return GetPostBackEventReference(string.Format(Constants.Actions.Current.DeleteItemTemplate, id));
        }

        /// <summary>
        /// Maps the done flag to an image name. For example, a boxed true gives "enabled", while
        /// null or the string "true" gives "disabled".
        /// </summary>
        protected static string GetImageName(object value)
        {
            if (!IsDone(value))
            {
                return "disabled";

            }
            return "enabled";
        }

        /// <summary>
        /// Only a boxed bool with the value true counts as done. Null, or a value of any other
        /// type, makes the as-cast yield no value.
        /// </summary>
        protected static bool IsDone(object value)
        {
            bool? isDone = value as bool?;
            return isDone.HasValue && isDone.Value;
        }

        /// <summary>
        /// Does nothing unless the ID parameter is present, a user is logged in and the ID parses
        /// as an int. A non-numeric ID is ignored. The account filter means an ID that belongs to
        /// another account matches no note.
        /// </summary>
        private static void DeleteItem(Dictionary<string, string> args)
        {
            if (args.ContainsKey(Constants.Actions.Current.IndexActionParameter) && 
                SecurityController.CurrentUser != null)
            {
                string id = args[Constants.Actions.Current.IndexActionParameter];
                int intID;
                if (int.TryParse(id, out intID))
                {
                    Factory<Note>.Current.Delete(Expression.And(Expression.Equal("NoteID", id),
                                                                Expression.Equal("Account.AccountID", SecurityController.CurrentUser.AccountID)));
                }
            }
        }

        /// <summary>
        /// Looks up the note by ID and owning account without first parsing the ID. When no note
        /// matches, nothing changes. Otherwise IsDone is flipped and saved, so two clicks restore
        /// the original state.
        /// </summary>
        private static void CheckItem(Dictionary<string, string> args)
        {
            if (args.ContainsKey(Constants.Actions.Current.IndexActionParameter) &&
                SecurityController.CurrentUser != null)
            {
                string id = args[Constants.Actions.Current.IndexActionParameter];
                Note note = Factory<Note>.Current.GetUniqueResult(Expression.And(Expression.Equal("NoteID", id),
                                                                Expression.Equal("Account.AccountID", SecurityController.CurrentUser.AccountID)));

                if (note != null)
                {
                    note.IsDone = !note.IsDone;
                    note.Save();
                }
            }
        }

        /// <summary>
        /// An empty box marks the field invalid, adds the error CSS class and returns, keeping the
        /// entered state. Otherwise the box is cleared and its normal CSS restored, even when no
        /// user is logged in and nothing was saved.
        /// </summary>
        private void AddItem(Dictionary<string, string> actionArgs)
        {
            if (string.IsNullOrEmpty(NoteDescription.Text))
            {
                NoteDescription.IsValid = false;
                NoteDescription.CssClass = "text-field text-field-120 text-field-error";
                return;
            }

            if (SecurityController.CurrentUser != null)
            {
                Note note = new Note();
                note.Date = DateTimeUtility.Now;
                note.Description = NoteDescription.Text.Trim();
                note.IsDone = false;
                // A new Account carrying only AccountID links the note to its owner.
                note.Account = new DBO.Entity.Security.Account();
                note.Account.AccountID = SecurityController.CurrentUser.AccountID;
                note.Save();
            }

            NoteDescription.Text = string.Empty;
            NoteDescription.CssClass = "text-field text-field-120";
        }
    }
}
