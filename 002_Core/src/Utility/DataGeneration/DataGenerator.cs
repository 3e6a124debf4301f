/*
 * Fills the store with fixed sample categories, attributes and products, and can also rewrite the
 * search index. Execute reads the GeneratorOptions flags and runs the selected steps in a fixed
 * order. Later steps find what earlier steps stored by url, name or value text, and a link whose
 * target is not found is skipped without an error. Every save goes through Save, which turns a
 * failed result into an exception. Execute catches that exception and reports it as an error
 * result. Products get the image files of the configured directory in turn, and the index step
 * works through the indexer resolved from IoC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using norteNia.Core.Commands;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Attributes;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Content;
using Core.DBO.Service.Products;
using Core.DBO.Static;

using log4net;

using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Utility.DataGeneration
{
    /// <summary>
    /// Fills a new shop database with sample categories, attributes and products through the
    /// entities' own services, and rewrites the searchable entities in the search index. The rows
    /// the create script inserts (modules, roles, site options, content pages, currencies, ...)
    /// are left as they are. Items already stored (same url, name or reference) are kept, so a
    /// second run adds nothing twice.
    /// </summary>
    public class DataGenerator
    {
        /// <summary>
        /// Messages go to the logger named "Installation", not to one named after this class.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger("Installation");

        /// <summary>
        /// Entries must be lowercase with a leading dot, because each file's extension is
        /// lowercased before the lookup, so "photo.JPG" matches ".jpg".
        /// </summary>
        private static readonly string[] imageExtensions = { ".png", ".gif", ".jpg", ".jpeg", ".bmp" };

        /// <summary>
        /// Url, name and the parent's url of each sample category, parents first.
        /// </summary>
        private static readonly string[][] sampleCategories =
        {
            new[] { "kitchen", "Kitchen", null },
            new[] { "small-appliances", "Small Appliances", "kitchen" },
            new[] { "cookware", "Cookware", "kitchen" },
            new[] { "books", "Books", null },
            new[] { "e-books", "E-books", "books" }
        };

        /// <summary>
        /// One sample attribute: its values become AttributeValue rows, and its category urls
        /// become AttributeCategory links.
        /// </summary>
        private class SampleAttribute
        {
            public string Name;
            public string Description;
            public string[] Values;
            /// <summary>
            /// Urls of the categories whose listing offers the attribute as a filter.
            /// </summary>
            public string[] Categories;
        }

        /// <summary>
        /// A product's attribute pair links only when its name equals an attribute's Name and its
        /// value equals one of that attribute's Values exactly, e.g. "Colour", "Silver".
        /// </summary>
        private static readonly SampleAttribute[] sampleAttributes =
        {
            new SampleAttribute { Name = "Colour", Description = "Colour of the item", Values = new[] { "Red", "Black", "Silver" }, Categories = new[] { "small-appliances", "cookware" } },
            new SampleAttribute { Name = "Material", Description = "Main material of the item", Values = new[] { "Steel", "Plastic", "Cast Iron" }, Categories = new[] { "small-appliances", "cookware" } },
            new SampleAttribute { Name = "Format", Description = "File format of the book", Values = new[] { "PDF", "EPUB" }, Categories = new[] { "e-books" } }
        };

        /// <summary>
        /// One sample product: its scalar fields fill a Product, and its category urls and
        /// attribute pairs are resolved against stored rows after the product is saved.
        /// </summary>
        private class SampleProduct
        {
            public string Reference;
            public string Title;
            public string Url;
            public string Summary;
            public string Description;
            public decimal Price;
            public int Quantity;
            /// <summary>
            /// The enum's number is what indexes ProductTypeCollection.Instance when the product is
            /// built.
            /// </summary>
            public ProductTypes Type = ProductTypes.Inventory;
            public bool Featured;
            public bool SpecialOffer;
            /// <summary>
            /// Urls of stored categories; an url with no stored category is skipped.
            /// </summary>
            public string[] Categories;
            /// <summary>
            /// Pairs of attribute name and value.
            /// </summary>
            public string[] Attributes;
        }

        /// <summary>
        /// Position matters: the product at index i gets image i % count. A product skipped because
        /// it already exists still uses up its index.
        /// </summary>
        private static readonly SampleProduct[] sampleProducts =
        {
            new SampleProduct { Reference = "KT-100", Title = "Steel Kettle", Url = "steel-kettle", Summary = "A 1.7 litre kettle that boils water in two minutes.", Description = "<p>Brushed steel kettle with a concealed element and a washable filter.</p>", Price = 24.99m, Quantity = 15, Featured = true, Categories = new[] { "small-appliances" }, Attributes = new[] { "Colour", "Silver", "Material", "Steel" } },
            new SampleProduct { Reference = "TS-200", Title = "Two-Slice Toaster", Url = "two-slice-toaster", Summary = "A toaster with six browning settings.", Description = "<p>Wide slots for thick bread, a defrost button and a crumb tray.</p>", Price = 29.50m, Quantity = 8, SpecialOffer = true, Categories = new[] { "small-appliances" }, Attributes = new[] { "Colour", "Red", "Material", "Plastic" } },
            new SampleProduct { Reference = "PN-300", Title = "Cast Iron Pan", Url = "cast-iron-pan", Summary = "A 26 cm pan for the hob and the oven.", Description = "<p>Pre-seasoned cast iron frying pan with a helper handle.</p>", Price = 39.00m, Quantity = 5, Featured = true, Categories = new[] { "cookware" }, Attributes = new[] { "Colour", "Black", "Material", "Cast Iron" } },
            new SampleProduct { Reference = "SP-400", Title = "Steel Stock Pot", Url = "steel-stock-pot", Summary = "An 8 litre pot with a glass lid.", Description = "<p>Stainless steel stock pot for soups and stocks, suitable for all hobs.</p>", Price = 45.00m, Quantity = 3, Categories = new[] { "cookware" }, Attributes = new[] { "Colour", "Silver", "Material", "Steel" } },
            new SampleProduct { Reference = "EB-500", Title = "Kitchen Basics", Url = "kitchen-basics", Summary = "An e-book of everyday recipes.", Description = "<p>Sixty simple recipes for every day of the week.</p>", Price = 9.99m, Quantity = 1, Type = ProductTypes.Digital, Featured = true, Categories = new[] { "e-books" }, Attributes = new[] { "Format", "PDF" } },
            new SampleProduct { Reference = "EB-600", Title = "Baking at Home", Url = "baking-at-home", Summary = "An e-book about bread and cakes.", Description = "<p>Breads, cakes and biscuits baked in a home oven.</p>", Price = 7.50m, Quantity = 1, Type = ProductTypes.Digital, Categories = new[] { "e-books" }, Attributes = new[] { "Format", "EPUB" } }
        };

        /// <summary>
        /// Flag combination that selects the steps Execute runs.
        /// </summary>
        private readonly GeneratorOptions options;
        /// <summary>
        /// Read only by the products step, for the image directory.
        /// </summary>
        private readonly GeneratorSettings settings;

        public DataGenerator(GeneratorOptions options, GeneratorSettings settings)
        {
            this.options = options;
            this.settings = settings;
        }

        /// <summary>
        /// Runs the chosen steps in order: categories, attributes, products, indexes. The first
        /// item that cannot be saved stops the run with an error result; what was saved before it
        /// stays.
        /// </summary>
        public CommandResultInfo Execute()
        {
            // Every step runs inside one try, so a failed save or any other exception becomes an
            // error result and does not escape to the caller.
            try
            {
                if (IsSet(GeneratorOptions.Categories))
                {
                    GenerateCategories();
                }
                if (IsSet(GeneratorOptions.Attributes))
                {
                    GenerateAttributes();
                }
                if (IsSet(GeneratorOptions.Products))
                {
                    GenerateProducts();
                }
                if (IsSet(GeneratorOptions.Indexes))
                {
                    UpdateIndexes();
                }
            }
            catch (Exception ex)
            {
                logger.Error("DataGenerator: generating data has failed.", ex);
                // The exception text, including the type and item that Save names, is passed back
                // to the caller in the result's description.
                return new CommandResultInfo(CommandResults.Error, string.Format("Sample data could not be generated: {0}", ex.Message));
            }

            // Reached only when every selected step has finished without an exception.
            return new CommandResultInfo();
        }

        private bool IsSet(GeneratorOptions option)
        {
            // All bits of option must be present. Example: options = Categories | Products (5);
            // IsSet(Attributes): 5 & 2 = 0, false; IsSet(Products): 5 & 4 = 4, true.
            return (options & option) == option;
        }

        private void Save(IBusinessObject item)
        {
            // The item's own validators and storage decide the result, e.g. a duplicate Reference
            // fails here.
            CommandResultInfo result = item.Save();
            if (!result.IsSuccess)
            {
                // Throwing stops the current step and all later steps. Rows saved before it are
                // not rolled back. The item's ToString names it in the message.
                throw new InvalidOperationException(string.Format("{0} \"{1}\" was not saved ({2}).", item.GetType().Name, item, result.Description));
            }
        }

        private static Category GetCategory(string url)
        {
            // Serves both as the existence check and as the lookup of parents and link targets by
            // url.
            return CategoryService.Instance.GetUniqueResult(Expression.Equal(Category.PUrl, url));
        }

        private static Attribute GetAttribute(string name)
        {
            return AttributeService.Instance.GetUniqueResult(Expression.Equal(Attribute.PName, name));
        }

        private void GenerateCategories()
        {
            foreach (string[] data in sampleCategories)
            {
                // An existing category is left as stored; its name and parent are not updated to
                // the sample data.
                if (GetCategory(data[0]) == null)
                {
                    // The parent is looked up when the child is saved, which is why the array
                    // lists parents first. A child whose parent url is not stored is saved with a
                    // null parent, as a top-level category.
                    Save(new Category
                             {
                                 Url = data[0],
                                 Name = data[1],
                                 MetaTitle = data[1],
                                 Enabled = true,
                                 ParentCategory = data[2] == null ? null : GetCategory(data[2])
                             });
                }
            }
            logger.Info("DataGenerator: sample categories have been generated.");
        }

        private void GenerateAttributes()
        {
            foreach (SampleAttribute data in sampleAttributes)
            {
                // An existing attribute is skipped with all its values and category links, so
                // values added to the sample are not added to an attribute already stored.
                if (GetAttribute(data.Name) != null)
                {
                    continue;
                }

                // Saved before its values, which are linked through attribute.AttributeID as it
                // reads after this save.
                Attribute attribute = new Attribute { Name = data.Name, Description = data.Description, IsCustomerAttribute = true };
                Save(attribute);
                foreach (string value in data.Values)
                {
                    Save(new AttributeValue { AttributeID = attribute.AttributeID, Value = value });
                }
                foreach (string url in data.Categories)
                {
                    // With the categories step left out on an empty store, no category is found
                    // and the attribute gets no category links.
                    Category category = GetCategory(url);
                    if (category != null)
                    {
                        Save(new AttributeCategory { Attribute = attribute, Category = category });
                    }
                }
            }
            logger.Info("DataGenerator: sample attributes have been generated.");
        }

        private void GenerateProducts()
        {
            // The directory is read once for the whole run.
            List<string> images = GetImageFiles();
            // An index loop rather than foreach, because i chooses the product's image.
            for (int i = 0; i < sampleProducts.Length; i++)
            {
                SampleProduct data = sampleProducts[i];
                // An existing reference skips the whole product, including its links and image.
                if (ProductService.Instance.GetByReference(data.Reference) != null)
                {
                    continue;
                }

                // IncludeVAT is set to true, not left null.
                Product product = new Product
                                      {
                                          ProductType = ProductTypeCollection.Instance[(int)data.Type],
                                          Reference = data.Reference,
                                          Title = data.Title,
                                          Url = data.Url,
                                          Summary = data.Summary,
                                          Description = data.Description,
                                          MetaTitle = data.Title,
                                          Price = data.Price,
                                          Quantity = data.Quantity,
                                          Featured = data.Featured,
                                          SpecialOffer = data.SpecialOffer,
                                          IncludeVAT = true
                                      };
                // Saved first, because the category, attribute and image rows below refer to this
                // product.
                Save(product);

                foreach (string url in data.Categories)
                {
                    Category category = GetCategory(url);
                    if (category != null)
                    {
                        Save(new ProductCategory { Product = product, Category = category });
                    }
                }

                // The array must hold whole pairs, since j + 1 is read for every j: j = 0 reads
                // "Colour"/"Silver", j = 2 reads "Material"/"Steel".
                for (int j = 0; j < data.Attributes.Length; j += 2)
                {
                    Attribute attribute = GetAttribute(data.Attributes[j]);
                    // The value row is found by the attribute's ID and its exact text. A missing
                    // attribute or value leaves the pair unlinked.
                    AttributeValue value = attribute == null ? null : AttributeValueService.Instance.GetUniqueResult(
                        Expression.And(Expression.Equal(AttributeValue.PAttributeID, attribute.AttributeID), Expression.Equal(AttributeValue.PValue, data.Attributes[j + 1])));
                    if (value != null)
                    {
                        Save(new ProductAttribute { Product = product, Attribute = attribute, SelectedValue = value });
                    }
                }

                // Images are given in turn: with 4 files, products 0–3 get files 0–3 and product 4
                // (EB-500) gets file 0 again.
                if (images.Count > 0)
                {
                    Save(new ProductImage { Product = product, FileName = images[i % images.Count], Title = data.Title, IsMain = true });
                }
            }
            logger.Info("DataGenerator: sample products have been generated.");
        }

        /// <summary>
        /// Names of the image files in the product images directory, in name order.
        /// </summary>
        private List<string> GetImageFiles()
        {
            // No configured or existing directory gives an empty list, and the products are saved
            // without images.
            if (string.IsNullOrEmpty(settings.ProductImagesDirectory) || !Directory.Exists(settings.ProductImagesDirectory))
            {
                return new List<string>();
            }

            // Only bare file names are kept. Sorting without regard to case makes the image each
            // product gets independent of the order the file system lists files in.
            return Directory.GetFiles(settings.ProductImagesDirectory)
                .Where(file => imageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .Select(file => Path.GetFileName(file))
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Rewrites every product, category and content page in the search index, as the admin's
        /// reindex commands do, through the indexer the site registers.
        /// </summary>
        private void UpdateIndexes()
        {
            // Resolved on each call, so the site must have registered an indexer for
            // ISearchableItem before this step runs.
            ISeacrhIndexer<ISearchableItem> indexer = IoC.Resolve<ISeacrhIndexer<ISearchableItem>>();
            // All stored products are rewritten, not only the sample ones, followed by all
            // categories and all content pages.
            foreach (Product product in ProductService.Instance.GetAll())
            {
                indexer.RewriteItem(product);
            }
            foreach (Category category in CategoryService.Instance.GetAll())
            {
                indexer.RewriteItem(category);
            }
            foreach (ContentPage page in ContentPageService.Instance.GetAll())
            {
                indexer.RewriteItem(page);
            }
            logger.Info("DataGenerator: search index has been updated.");
        }
    }
}
