using System;
using System.Collections.Generic;
using System.Web;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Categories;
using Core.Web.Constants;
using Core.Web.Objects.Utility;
using norteNia.BLL.Constants;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using Google.GData.Client;
using Google.GData.GoogleBase;

namespace Core.Web.Objects
{
    /// <summary>
    /// Provides functionality to export data into Google service.
    /// </summary>
    public class GoogleExportAssistant
    {
        /// <summary>
        /// The single shared instance is created eagerly when the type is first used; the protected
        /// constructor keeps other code from making more, though subclasses still can.
        /// </summary>
        private static readonly GoogleExportAssistant instance = new GoogleExportAssistant();

        public static GoogleExportAssistant Instance
        {
            get
            {
                return instance;
            }
        }

        private static readonly CurrencyHelper currencyHelper = new CurrencyHelper();

        private readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();

        protected GoogleExportAssistant()
        {
            
        }

        /// <summary>
        /// Create a connection to Google service.
        /// </summary>
        /// <returns>Instance of the GBaseService.</returns>
        public GBaseService ConnectToGoogle()
        {
            //Create the service
            GBaseService myservice = new GBaseService(
                        Config<GoogleExportConstants>.Current.ApplicationName,
                        BaseApplication.Config.Custom[Config<GoogleExportConstants>.Current.GoogleKeyConfigKey]);

            //Set your username and password credentials
            myservice.setUserCredentials(BaseApplication.Config.Custom[Config<GoogleExportConstants>.Current.GoogleEmailConfigKey],
                                         BaseApplication.Config.Custom[Config<GoogleExportConstants>.Current.GooglePasswordConfigKey]);

            return myservice;
        }

        /// <summary>
        /// Update product record on Google.
        /// </summary>
        /// <param name="product">The Product instance.</param>
        /// <param name="service">The Google service.</param>
        public void UpdateGoogleBase(Product product,GBaseService service)
        {   
            // GoogleBaseID must already hold the entry URI that InsertToGoogleBase stored; new Uri
            // throws if it is null or not an absolute URI.
            GBaseEntry insertEntry = service.GetEntry(new Uri(product.GoogleBaseID));

            // The fetched entry is refilled in place, so attributes the fill step does not remove
            // and re-add are sent back unchanged.
            FillEntryWithProductData(insertEntry, product);

            try
            {
                // Only GDataRequestException is converted; any other failure reaches the caller as
                // thrown.
                service.Update(insertEntry);
            }
            catch(GDataRequestException requestException)
            {
                throw ConvertException(requestException);
            }
        }

        /// <summary>
        /// Insert new product record to Google.
        /// </summary>
        /// <param name="product">The Product instance.</param>
        /// <param name="service">The Google service.</param>
        public void InsertToGoogleBase(Product product, GBaseService service)
        {
            GBaseEntry insertEntry = new GBaseEntry();

            FillEntryWithProductData(insertEntry, product);

            GBaseEntry createdEntry;
            try
            {
                // If the insert fails, the product is not saved and keeps its previous
                // GoogleBaseID.
                createdEntry = service.Insert(GBaseUriFactory.Default.ItemsFeedUri, insertEntry);
            }
            catch(GDataRequestException requestException)
            {
               throw ConvertException(requestException);
            }

            // The service-assigned entry URI is stored and saved so that later updates can fetch
            // the same listing.
            product.GoogleBaseID = createdEntry.Id.Uri.ToString();
            product.Save();
        }

        private void FillEntryWithProductData(GBaseEntry entry, Product product)
        {
            
            //Product ID is unique product id.
            GBaseAttribute idAttrib = entry.GBaseAttributes.GetAttribute(Config<GoogleExportConstants>.Current.CustomerIdAttributeName);
            // The existing id attribute is taken out and added back once, so the entry carries at
            // most one copy of it. On a new entry GetAttribute may find nothing, and the product id
            // is added instead.
            entry.GBaseAttributes.RemoveAll(Config<GoogleExportConstants>.Current.CustomerIdAttributeName);
            if (idAttrib != null)
            {
                entry.GBaseAttributes.Add(idAttrib);
            }
            else
            {
                entry.GBaseAttributes.AddTextAttribute(Config<GoogleExportConstants>.Current.CustomerIdAttributeName,
                                                       product.ProductID.ToString());
            }

            //Item Type can be any of: products, hotels, froogle, vehicles, etc. (plural text item only)
            entry.GBaseAttributes.ItemType = Config<GoogleExportConstants>.Current.ItemTypeAttributeValue;

            //Product Title
            //   This is used in the <title> tag of your record.
            entry.Title.Text = PrepareText(product.Title, Config<GoogleExportConstants>.Current.MaxTitleLength);
           
            //Product Description
            //   This is used in the <content> tag of your record.
            entry.Content.Content = PrepareText(product.Summary, Config<GoogleExportConstants>.Current.MaxAttributeTextLength);

            //Price
            string price = currencyHelper.SystemMoney(product.Price);

            // The price string comes from the system currency formatting and is parsed by
            // FloatUnit, so its format must be one FloatUnit accepts.
            entry.GBaseAttributes.Price = new FloatUnit(price);

            //Quantity
            entry.GBaseAttributes.Quantity = product.Quantity;

            // Removing before adding keeps a single link attribute when an existing entry is
            // refilled on update.
            entry.GBaseAttributes.RemoveAll(Config<GoogleExportConstants>.Current.ProductUrlAttributeName);
            entry.GBaseAttributes.AddUrlAttribute(Config<GoogleExportConstants>.Current.ProductUrlAttributeName,
                                             UrlBuilder.GetProductDetailsUrl(product));

            // Categories are replaced rather than merged, so categories removed from the product
            // also disappear from the listing.
            FillEntryCategories(entry, product);

            //Product Image URL
            entry.GBaseAttributes.RemoveAll(Config<GoogleExportConstants>.Current.ImageLinkAttributeName);
            // The URL of the main image type is sent; the other image types are not exported.
            entry.GBaseAttributes.AddUrlAttribute(Config<GoogleExportConstants>.Current.ImageLinkAttributeName,
                                                    Upload.ProductImageDescriptor.GetImageUrl(product.ImageName, Upload.ProductImageDescriptor.Instance.MainImageType));        
        }

        private static void FillEntryCategories(GBaseEntry entry, Product product)
        {
            // Clearing first makes the exported categories exactly the product's current set, with
            // none left over from the fetched entry.
            entry.Categories.Clear();
            List<Category> productCategories = CategoryService.Instance.GetProductCategories(product.ProductID, true);

            string categoryName;

            foreach (Category category in productCategories)
            {
                categoryName = PrepareText(category.Name, Config<GoogleExportConstants>.Current.MaxAttributeTextLength);
                entry.Categories.Add(new AtomCategory(categoryName));
            }
        }

        /// <summary>
        /// Counts by enumeration so that any IEnumerable can be measured, not only a collection
        /// with a Count property.
        /// </summary>
        private static int GetCount(System.Collections.IEnumerable collection)
        {
            int count = 0;
            foreach (object item in collection)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// To meet Google constraints, clears the attributes when their count exceeds the allowed maximum.
        /// </summary>
        /// <param name="entry">The entry instance.</param>
        /// <returns>True if attributes are clear, false otherwise.</returns>
        private static bool ClearAttributesIfNecessary(GBaseEntry entry)
        {
            int count = GetCount(entry.GBaseAttributes);

            // Above the limit every attribute is removed, not just the extra ones; a count equal
            // to the limit is kept.
            if (count > Config<GoogleExportConstants>.Current.MaxNumberOfAttributes)
            {
                entry.GBaseAttributes.Clear();
                return true;
            }

            return false;
        }

        private static string PrepareText(string text, int maxTextLength)
        {
            // Text is HTML-encoded before shortening, so the limit applies to the encoded length;
            // for example "a&b" becomes "a&amp;b", 7 characters.
            return TextUtility.ShrinkText(HttpUtility.HtmlEncode(text), maxTextLength);
        }

        /// <summary>
        /// Convert GDataRequestException into <see cref="InvalidOperationException"/> because it's searializable. 
        /// </summary>
        /// <param name="requestException">The Google request exception.</param>
        /// <returns>The converted exception.</returns>
        private static InvalidOperationException ConvertException(GDataRequestException requestException)
        {
            // Both the request message and the service's response body go into the message, so the
            // caller still sees the service's reason for the failure.
            var result = new InvalidOperationException(string.Format(Config<GoogleExportConstants>.Current.ErrorMessageFormat,
                                                                     requestException.Message, requestException.ResponseString));
            return result;
        }
    }
}
