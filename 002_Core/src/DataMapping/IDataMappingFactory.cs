/*
 * Creates the importer and the exporter for products and for customers, with one method per entity
 * and direction.
 */
using Core.DataMapping.Export;
using Core.DataMapping.Import;
using Core.DataMapping.Import.Excel;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;

namespace Core.DataMapping
{
    public interface IDataMappingFactory
    {
        IEntityImporter<Product> CreateProductImporter();

        IEntityExporter<Product> CreateProductExporter();

        IEntityImporter<Customer> CreateCustomerImporter();

        IEntityExporter<Customer> CreateCustomerExporter();
    }
}
