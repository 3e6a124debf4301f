/*
 * Admin grid of email letters; all behaviour comes from CoreGridView<EmailLetter>.
 */
using norteNia.Core.Commands;
using Core.DBO.Entity.Emails;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Core.Config;

namespace Core.Web.Admin.Controls.Grids
{
    public class EmailLetterGridView : CoreGridView<EmailLetter>
    {
    }
}
