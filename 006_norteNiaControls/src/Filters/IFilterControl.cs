/*
 * One search filter that is also an ASP.NET IValidator: it exposes its criterion as
 * FilterExpression, can load, save or clear it, and carries a title, title key, colon flag, search
 * reference and entity config.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls.Renderers;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace norteNia.Controls.Filters
{
    public interface IFilterControl : IValidator
    {
        string Title { get; }

        ICriterion FilterExpression { get; }

        void LoadFilterExpression();

        void SaveFilterExpression();

        void ClearFilterExpression();

        string SearchReference { get; set; }

        IBaseEntityConfig EntityConfig { get; set; }

        string TitleKey { get; set; }

        bool RenderColons { get; set; }
    }
}
