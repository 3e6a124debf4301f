#region Using Directives

using System;

using norteNia.Core.Format;

using Core.DataMapping.Export;
using Core.DataMapping.Export.Excel;
using Core.DataMapping.Import;
using Core.DataMapping.Import.Excel;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;

#endregion

namespace Core.DataMapping
{
    /// <summary>
    /// Provides an implementation of the ExportProviderFactory factory class.
    /// </summary>
    public class ExcelDataMappingFactory : IDataMappingFactory
    {
        #region Private Members

        /// <summary>
        /// Provides an instance of the format provider
        /// </summary>
        private readonly IObjectFormatter formatProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="ExcelDataMappingFactory"/> class.
        /// </summary>
        public ExcelDataMappingFactory(IObjectFormatter formatProvider)
        {
            // The formatter is stored as given; a null here only fails later, when an exporter
            // first formats a value.
            this.formatProvider = formatProvider;
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Provides an instance of the ProductImporter class
        /// </summary>
        public IEntityImporter<Product> CreateProductImporter()
        {
            // Each importer or exporter handed out shares the single formatter given to this
            // factory, so number and date text in every file follows that one formatter.
            return new ExcelProductImporter(formatProvider);
        }

        /// <summary>
        /// Provides an instance of the ProductExporter class
        /// </summary>
        public IEntityExporter<Product> CreateProductExporter()
        {
            return new ExcelProductExporter(formatProvider);
        }

        /// <summary>
        /// Customer import is not supported by the excel data mapping
        /// </summary>
        public IEntityImporter<Customer> CreateCustomerImporter()
        {
            // Customer import is not offered, so callers must expect this exception rather than a
            // null importer.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Provides an instance of the CustomerExporter class
        /// </summary>
        public IEntityExporter<Customer> CreateCustomerExporter()
        {
            return new ExcelCustomerExporter(formatProvider);
        }

        #endregion
    }
}
