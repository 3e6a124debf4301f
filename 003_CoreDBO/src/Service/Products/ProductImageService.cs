/*
 * Manages product images: it keeps one main image per product, clears the product's image cache on
 * changes, and copies media-library files into product images. The constructor wires three factory
 * events. Before a save that marks an image as main, every image of that product is reset to
 * not-main, and after a save or delete the owning product's image cache is cleared. The clone
 * methods copy files through an IImageDescriptor and insert new image rows, while the query
 * methods list or count a product's images.
 */
using System.Collections.Generic;
using System.IO;
using Core.DBO.Entity.Media;
using Core.DBO.Entity.Products;
using norteNia.BLL.Utilities.Images;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Commands;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace Core.DBO.Service.Products
{
    public class ProductImageService : Factory<ProductImage>
    {
        #region Static Members

        private static ProductImageService instance;
        private static readonly object syncRoot = new object();

        public static ProductImageService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductImageService();
                        Current = instance;
                    }

                    return instance;
                }
            }
        }

        #endregion

        protected ProductImageService()
        {
            EntitySaved += ProductCategoryServiceEntitySaved;
            EntityDeleted += ProductCategoryDeleted;
            EntitySaving += ProductImageSaving;
        }

        /// <summary>
        /// Runs before the save, so clearing IsMain on the product's stored images first leaves the
        /// image being saved as the only main one. Nothing happens if IsMain is null or false, or
        /// if the product has no ID yet.
        /// </summary>
        static void ProductImageSaving(object sender, CommandEventArgs<ProductImage> e)
        {
            if (e != null && e.Item != null)
            {
                if (e.Item.IsMain != null && (bool)e.Item.IsMain)
                {
                    if (e.Item.Product != null && e.Item.Product.ProductID != null)
                    {
                        RemoveMainImages((int)e.Item.Product.ProductID);
                    }

                }
            }
        }

        /// <summary>
        /// Both cache handlers are static and only clear the cached images of the image's product,
        /// after any save or delete of one of its images.
        /// </summary>
        private static void ProductCategoryServiceEntitySaved(object sender, EventArgs<ProductImage> e)
        {
            if (e != null && e.Item != null && e.Item.Product != null)
            {
                Product product = e.Item.Product;
                product.ClearImageCache();
            }
        }

        private static void ProductCategoryDeleted(object sender, EventArgs<ProductImage> e)
        {
            if (e != null && e.Item != null && e.Item.Product != null)
            {
                Product product = e.Item.Product;
                product.ClearImageCache();
            }
        }

        /// <summary>
        /// Copies each media file found under sourceDirectory into product image storage and queues
        /// an insert for it; missing files are logged as warnings and skipped, so the result covers
        /// only the files found. The queued inserts run together at the end, after every file has
        /// been copied.
        /// </summary>
        public CommandResultInfo CloneImages(List<MediaFile> mediaFiles, Product product, IImageDescriptor imageDescriptor, string sourceDirectory)
        {
            CommonCommandManager commandManager = new CommonCommandManager();
            foreach (MediaFile mediaFile in mediaFiles)
            {
                string fullSourcePath = Path.Combine(sourceDirectory, mediaFile.FileName);
                if (File.Exists(fullSourcePath))
                {
                    ProductImage image = new ProductImage();
                    image.FileName = imageDescriptor.CopyImageFrom(fullSourcePath);
                    image.Title = mediaFile.Title;
                    image.Product = product;

                    commandManager.AddCommandToQueue(new SqlInsertItemCommand<ProductImage>(image));
                }
                else
                {
                    Logger.LogFormat(log4net.Core.Level.Warn, "Could not find file \"{0}\".", fullSourcePath);
                }
            }

            return commandManager.ExecuteAllCommandsInQueue(false);
        }

        /// <summary>
        /// Unlike CloneImages, this copies from the media file name as given, with no directory or
        /// existence check, and saves at once.
        /// </summary>
        public CommandResultInfo CloneImage(MediaFile mediaFile, Product product, IImageDescriptor imageDescriptor)
        {
            ProductImage image = new ProductImage();
            image.FileName = imageDescriptor.CopyImageFrom(mediaFile.FileName);
            image.Title = mediaFile.Title;
            image.Product = product;

            return image.Save();
        }

        public List<ProductImage> GetImages(Product product)
        {
            // Descending IsMain puts the main image first.
            return GetItems(Expression.Equal("Product.ProductID", product.ProductID), Order.Desc("IsMain"));
        }

        public int GetImagesCount(Product product)
        {
            // A null product counts as zero images without querying.
            if(product == null)
            {
                return 0;
            }

            return GetCount(Expression.Equal("Product.ProductID", product.ProductID));
        }

        public List<ProductImage> GetRandomImages(Product product)
        {
            return GetItems(Expression.Equal("Product.ProductID", product.ProductID), Order.Random());
        }

        public void SetMainImage(int productImageId, Product product)
        {
            // Does nothing without a saved product ID; otherwise clears IsMain on all of the
            // product's images, then sets it on the chosen image id.
            if(product == null || product.ProductID == null)
            {
                return;
            }

            RemoveMainImages(product.ProductID.Value);

            UpdateQuery query = new UpdateQuery();
            query.AddValue("IsMain", true);
            query.Where = Expression.Equal("ProductImageID", productImageId);
            Database.Current.ExecuteNonQuery<ProductImage>(query);
        }

        static void RemoveMainImages(int productID)
        {
            UpdateQuery query = new UpdateQuery();
            query.AddValue("IsMain", false);
            // Uses the raw ProductID column in SQL rather than a property path, matching every
            // image row of that product.
            query.Where = Expression.Equal(Expression.NativeSql("ProductID"), productID);
            Database.Current.ExecuteNonQuery<ProductImage>(query);
        }
    }
}
