/*
 * The handler gives ExportHandler<Customer> the five things it needs for an export: the required
 * module permission, the export directory, the file name template, the customers to export and the
 * exporter that writes them. The data is chosen by a search condition that an earlier step left in
 * the session, so the handler does not read any filter from its own request.
 */
using System.Collections.Generic;
using System.Web;
using Core.DBO.Entity.Customers;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Objects.Handlers
{
    /// <summary>
    /// "Admin/CustomerExport.aspx" (UrlBuilder.CustomerExportUrl): sends the customers that
    /// ExportCustomersAction put under SessionKeys.ExportCustomerCondition as an Excel file.
    /// </summary>
    public class CustomerExportHandler : ExportHandler<Customer>
    {
        protected override PermissionDescriptor PermissionDescriptor
        {
            // The descriptor is created again on each read and requires only the
            // CustomerManagement module.
            get { return new PermissionDescriptor { ModuleID = (int)Core.DBO.Static.Modules.CustomerManagement }; }
        }

        protected override string ExportDirectory
        {
            get { return "App_Data/Export/"; }
        }

        protected override string FileNameTemplate
        {
            // The {0} placeholder is filled when the file name is built. The extension is .xml
            // even though the file is written by an Excel exporter.
            get { return "customers_{0}.xml"; }
        }

        protected override ICollection<Customer> GetData(HttpContext context)
        {
            // The "as" cast yields null when the session has no condition under this key or holds
            // a value of another type. That null is passed straight to GetItems.
            var condition = context.Session[Config<Constants.SessionKeys>.Current.ExportCustomerCondition] as ICriterion;
            return Factory<Customer>.Current.GetItems(condition);
        }

        protected override Core.DataMapping.Export.IEntityExporter<Customer> CreateExporter()
        {
            // The exporter is created again for each export, with the object formatter registered
            // in the IoC container.
            return new Core.DataMapping.Export.Excel.ExcelCustomerExporter(IoC.Resolve<IObjectFormatter>());
        }
    }
}
