/*
 * Lists a product's files and turns file sizes on disk into short readable strings.
 * GetFormatedFileSize reads the size with GetFileSize and passes it to FormatFileSize.
 * FormatFileSize picks the largest unit among GB, MB, KB and bytes that the size reaches, stepping
 * by 1024.
 */
using System.Collections.Generic;
using System.IO;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Products
{
    public class ProductFileService : Factory<ProductFile>
    {
        #region Static Members

        private static ProductFileService instance;
        private static readonly object syncRoot = new object();

        public static ProductFileService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductFileService();
                        Current = instance;
                    }

                    return instance;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reading Length of a missing or unreadable file throws; the catch turns any such failure
        /// into 0, which FormatFileSize shows as "0 Bytes".
        /// </summary>
        public long GetFileSize(string fileLocation)
        {
            FileInfo info = new FileInfo(fileLocation);
            try
            {
                return info.Length;
            }
            catch
            {
                return 0;
            }
        }

        public string GetFormatedFileSize(string fileLocation)
        {
            return FormatFileSize(GetFileSize(fileLocation));
        }

        /// <summary>
        /// Example: 1572864 is at least 1048576, so it is divided down to 1.5 and shown as "1.5
        /// MB"; the ##.## pattern keeps at most two decimals and drops trailing zeros, so exactly
        /// 1024 shows as "1 KB".
        /// </summary>
        public string FormatFileSize(long fileSize)
        {
            if (fileSize >= 1073741824L)
            {
                decimal gigaBytes = decimal.Divide(fileSize, 1073741824m);
                return
                    string.Format("{0:##.##} GB",
                        gigaBytes);
            }
            else if (fileSize >= 1048576L)
            {
                decimal megaBytes = decimal.Divide(fileSize, 1048576m);
                return
                    string.Format("{0:##.##} MB",
                        megaBytes);
            }
            else if (fileSize >= 1024L)
            {
                decimal kiloBytes = decimal.Divide(fileSize, 1024m);
                return
                    string.Format("{0:##.##} KB",
                        kiloBytes);
            }
            else if (fileSize > 0 & fileSize < 1024)
            {
                decimal bytes = fileSize;

                return
                    string.Format("{0:##.##} Bytes",
                        bytes);
            }
            // Reached for zero and negative sizes.
            return "0 Bytes";
        }

        public List<ProductFile> GetFiles(Product product)
        {
            return GetItems(Expression.Equal("ProductID", product.ProductID));
        }
    }
}
