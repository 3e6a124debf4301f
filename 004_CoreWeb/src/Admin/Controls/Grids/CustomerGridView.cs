using Core.DBO.Entity.Customers;
using Core.BLL.Common;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Config;
using Core.Web.Constants;
using Core.DBO.Service.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Core.DBO.Entity.CustomerProfiles;
using norteNia.Validation;
using Core.BLL.Security;

namespace Core.Web.Admin.Controls.Grids
{
    /// <summary>
    /// Customer grid with the base grid behaviour unchanged; all listing and editing come from
    /// CoreGridView.
    /// </summary>
    public class CustomerGridView : CoreGridView<Customer>
    {
    }
}
