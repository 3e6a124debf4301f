/*
 * Commands that copy one child record of a product onto another product: an attribute, category,
 * discount code, file, image or related-product link. Each command receives the source record and
 * the target product and starts from an empty new T as the item to insert. It copies the relevant
 * fields from Source onto that item, points it at TargetProduct, then runs the insert. The image
 * command also duplicates the image files on disk, and its Undo deletes those copies.
 */
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Products;
using norteNia.BLL.Utilities.Images;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Products.ProductDuplication
{
    /// <summary>
    /// Holds the source record and target product for subclasses; the record actually inserted is
    /// the fresh T handed to the base command, and subclasses only read from Source.
    /// </summary>
    public abstract class ProductPropertyDuplicateCommand<T> : SqlInsertItemCommand<T> where T : class, IBusinessObject, new()
    {
        readonly T source;
        readonly Product targetProduct;

        public Product TargetProduct
        {
            get { return targetProduct; }
        }

        public T Source
        {
            get { return source; }
        }

        public ProductPropertyDuplicateCommand(T source, Product targetProduct)
            : base(new T())
        {
            this.source = source;
            this.targetProduct = targetProduct;
        }
    }

    public class ProductAttributeDuplicateCommand : ProductPropertyDuplicateCommand<ProductAttribute>
    {
        public ProductAttributeDuplicateCommand(ProductAttribute source, Product targetProduct)
            : base(source, targetProduct)
        {}

        #region CommandBase Members

        public override CommandResultInfo Execute()
        {
            Item.Product = TargetProduct;
            // A new Attribute carrying only the source's AttributeID, so the copy links to the
            // same attribute by key instead of reusing the source's attribute object.
            Item.Attribute = new Attribute { AttributeID = Source.Attribute.AttributeID };
            Item.IsDebugObject = Source.IsDebugObject;
            return base.Execute();
        }

        #endregion
    }

    class ProductCategoryDuplicateCommand : ProductPropertyDuplicateCommand<ProductCategory>
    {
        public ProductCategoryDuplicateCommand(ProductCategory source, Product targetProduct)
            : base(source, targetProduct)
        {}

        public override CommandResultInfo Execute()
        {
            // Category and discount code links keep the source's category or code and change only
            // the product side.
            Item.Category = Source.Category;
            Item.Product = TargetProduct;
            Item.IsDebugObject = Source.IsDebugObject;
            return base.Execute();
        }
    }

    class ProductDiscountCodeDuplicateCommand : ProductPropertyDuplicateCommand<DiscountCodeProduct>
    {
        public ProductDiscountCodeDuplicateCommand(DiscountCodeProduct source, Product targetProduct)
            : base(source, targetProduct)
        {}

        public override CommandResultInfo Execute()
        {
            Item.DiscountCode = Source.DiscountCode;
            Item.Product = TargetProduct;
            Item.IsDebugObject = Source.IsDebugObject;
            return base.Execute();
        }
    }

    class ProductFileDuplicateCommand : ProductPropertyDuplicateCommand<ProductFile>
    {
        public ProductFileDuplicateCommand(ProductFile source, Product targetProduct)
            : base(source, targetProduct)
        {}

        public override CommandResultInfo Execute()
        {
            Item.Title = Source.Title;
            Item.FileName = Source.FileName;
            Item.IsPreview = Source.IsPreview;
            // Files are tied to the product by ProductID value rather than by a Product reference.
            Item.ProductID = TargetProduct.ProductID;
            Item.IsDebugObject = Source.IsDebugObject;
            return base.Execute();
        }
    }

    class ProductImageDuplicateCommand : ProductPropertyDuplicateCommand<ProductImage>
    {
        /// <summary>
        /// Its own copies of source and target, set alongside the base class's, plus the descriptor
        /// used to copy and delete image files.
        /// </summary>
        readonly ProductImage source;
        readonly Product targetProduct;
        readonly IImageDescriptor imageDescriptor;

        public ProductImageDuplicateCommand(ProductImage source, Product targetProduct, IImageDescriptor imageDescriptor)
            : base(source, targetProduct)
        {
            this.source = source;
            this.targetProduct = targetProduct;
            this.imageDescriptor = imageDescriptor;
        }

        public override CommandResultInfo Execute()
        {
            // The source's image files are duplicated and the result becomes the copy's file name,
            // so the copy does not point at the source's files.
            Item.FileName = imageDescriptor.DuplicateAllImages(source.FileName);
            Item.Title = source.Title;
            Item.IsMain = source.IsMain;
            Item.IsDebugObject = source.IsDebugObject;
            Item.Product = targetProduct;
            // Saves through the item itself instead of the inherited insert.
            return Item.Save();
        }

        /// <summary>
        /// Deletes the image files made in Execute, found through the file name stored on the item.
        /// </summary>
        public override void Undo()
        {
            imageDescriptor.DeleteImages(Item.FileName);
        }
    }

    class RelatedProductDuplicateCommand : ProductPropertyDuplicateCommand<RelatedProduct>
    {
        /// <summary>
        /// Chooses which side of the relation the target product takes.
        /// </summary>
        bool isFirstProductTargeted;

        public RelatedProductDuplicateCommand(RelatedProduct source, Product targetProduct, bool isFirstProductTargeted)
            : base(source, targetProduct)
        {
            this.isFirstProductTargeted = isFirstProductTargeted;
        }

        public override CommandResultInfo Execute()
        {
            // Example: the source links A to B. Targeted as first, the copy links target to B;
            // otherwise it links A to target.
            if (isFirstProductTargeted)
            {
                Item.FirstProductID = TargetProduct.ProductID;
                Item.SecondProduct = Source.SecondProduct;
            }
            else
            {
                Item.FirstProductID = Source.FirstProductID;
                Item.SecondProduct = TargetProduct;
            }

            Item.IsDebugObject = Source.IsDebugObject;
            return base.Execute();
        }
    }
}
