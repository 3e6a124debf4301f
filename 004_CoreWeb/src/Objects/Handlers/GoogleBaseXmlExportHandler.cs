/*
 * The handler gives ExportHandler<Product> everything it needs for a product export. It requires
 * the ProductManagement module and writes into "App_Data/Export/" under names built from
 * "products_{0}.xml". Its rows are the products matched by the condition that
 * GoogleXmlExportAction stored in the session. An Excel product exporter, built with the
 * IoC-registered formatter, writes the file.
 */
using System.Collections.Generic;
using System.Web;
using Core.DBO.Entity.Products;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Objects.Handlers
{
    /// <summary>
    /// "Admin/GoogleBaseXmlExport.aspx" (UrlBuilder.GoogleBaseXmlExportUrl): sends the products that
    /// GoogleXmlExportAction put under SessionKeys.GoogleBaseExportCondition as an Excel XML file.
    /// </summary>
    public class GoogleBaseXmlExportHandler : ExportHandler<Product>
    {
        protected override PermissionDescriptor PermissionDescriptor
        {
            // The permission is checked against the product module, not the customer module that
            // the customer export uses.
            get { return new PermissionDescriptor { ModuleID = (int)Core.DBO.Static.Modules.ProductManagement }; }
        }

        protected override string ExportDirectory
        {
            get { return "App_Data/Export/"; }
        }

        protected override string FileNameTemplate
        {
            get { return "products_{0}.xml"; }
        }

        protected override ICollection<Product> GetData(HttpContext context)
        {
            // A missing session entry, or one that is not an ICriterion, becomes a null condition
            // before the factory query.
            var condition = context.Session[Config<Constants.SessionKeys>.Current.GoogleBaseExportCondition] as ICriterion;
            return Factory<Product>.Current.GetItems(condition);
        }

        protected override Core.DataMapping.Export.IEntityExporter<Product> CreateExporter()
        {
            // This is the same Excel export path as the customer export, with the product-specific
            // exporter.
            return new Core.DataMapping.Export.Excel.ExcelProductExporter(IoC.Resolve<IObjectFormatter>());
        }
    }
}
