/*
 * Links help articles to modules and limits the selectable modules by the article's type. The
 * constructor builds one criterion per supported article type. RelatableItemsDefaultCondition
 * picks the criterion for the bound article and ANDs it with the base condition when that is set.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Helps;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Controls.Binding
{
    public class HelpArticleModulesEditor : BindingEditorControl<HelpArticle, Module, HelpArticleModule>
    {
        private readonly Dictionary<HelpArticleTypes, ICriterion> moduleHasHelpArticleOfTypeCriterions;
        public HelpArticleModulesEditor()
        {
            moduleHasHelpArticleOfTypeCriterions = new Dictionary<HelpArticleTypes, ICriterion>();
            // FAQ articles may attach to any module except Default, FrontEnd and
            // BackOfficeDefault, while DoYouKnow articles may attach only to BackOfficeDefault.
            List<int> notListedIDs = new List<int> { (int)Modules.Default, (int)Modules.FrontEnd, (int)Modules.BackOfficeDefault };
            ICriterion list = Expression.NotIn("ModuleID", notListedIDs);
            List<int> listedIDs = new List<int> { (int)Modules.BackOfficeDefault };
            ICriterion detail = Expression.In("ModuleID", listedIDs);

            moduleHasHelpArticleOfTypeCriterions.Add(HelpArticleTypes.FAQ, list);
            moduleHasHelpArticleOfTypeCriterions.Add(HelpArticleTypes.DoYouKnow, detail);
        }
        public override ICriterion RelatableItemsDefaultCondition
        {
            get
            {
                // This needs a bound Entity with a HelpArticleTypeID: a null ID throws on .Value,
                // and a type other than FAQ or DoYouKnow has no entry and throws
                // KeyNotFoundException.
                var key = (HelpArticleTypes)Entity.HelpArticleType.HelpArticleTypeID.Value; 
                var criterion = moduleHasHelpArticleOfTypeCriterions[key];
                return AppendCriterionToRelatableItemsDefaultCondition(criterion);
            }
        }
        private ICriterion AppendCriterionToRelatableItemsDefaultCondition(ICriterion criterion)
        {
            if (base.RelatableItemsDefaultCondition==null)
                return criterion;

            return Expression.And(base.RelatableItemsDefaultCondition, criterion);
        }
    }
}
