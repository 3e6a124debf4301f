/*
 * Action column that renders a category-down action from a configured template and pattern and
 * carries the Groups list that IGroupGridViewAction requires. Its click handler does nothing.
 */
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.ProductKits;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Upload;
using norteNia.DAL.Common;
using Core.DBO.Entity.Products;
using norteNia.Core.Helper;
using Core.Web.Objects.Utility;
using norteNia.Core;
using norteNia.Core.Commands;
using Core.DBO.Entity.ProductKits;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.InputColumns;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public class ProductKitCategoryDownActionColumn : ActionColumn, IGroupGridViewAction
    {
        /// <summary>
        /// Pairs of nullable ID and text; nothing inside this class reads them.
        /// </summary>
        public List<KeyValuePair<int?, string>> Groups { get; set; }

        public override string ActionTemplate
        {
            get { return Config<Actions>.Current.CategoryDownActionTemplate; }
        }

        public override string ActionPattern
        {
            get { return Config<Actions>.Current.CategoryDownActionPattern; }
        }

        /// <summary>
        /// Empty: a click on this column does no server-side work here.
        /// </summary>
        public override void ColumnClickHandler(int id)
        {
        }
    }
}
