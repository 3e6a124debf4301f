/*
 * Issues download tokens for product files and looks them up by token value. The constructor hooks
 * OnSaving into the factory's saving event, so a new token gets its random value and expiry date
 * just before it is first stored. Later saves of the same token leave both alone because the
 * handler acts only on new items.
 */
using System;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Products.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using System.Security.Cryptography;

namespace Core.DBO.Service.Products
{
    public class ProductFileDownloadTokenService : Factory<ProductFileDownloadToken>
    {
        private static ProductFileDownloadTokenService instance;
        private static readonly object syncRoot = new object();

        public static ProductFileDownloadTokenService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductFileDownloadTokenService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        private ProductFileDownloadTokenService()
        {
            EntitySaving += OnSaving;
        }

        private void OnSaving(object sender, norteNia.Core.EventArguments.CommandEventArgs<ProductFileDownloadToken> e)
        {
            ProductFileDownloadToken token = e.Item;
            if (token.IsNew)
            {
                // Expiry is now plus the configured days and hours; for example 2 days and 6 hours
                // puts it 54 hours after the save.
                token.ExpiryDate = DateTimeUtility.Now.AddDays(Config<DownloadLinkExpiration>.Current.Days).AddHours(Config<DownloadLinkExpiration>.Current.Hours);
                token.Token = GetNewToken();
            }
        }

        private string GetNewToken()
        {
            // 32 bytes from the cryptographic random generator, Base64-encoded into a 44-character
            // string.
            byte[] time = new byte[32];
            var crypto = RandomNumberGenerator.Create();
            crypto.GetBytes(time);
            return Convert.ToBase64String(time);
        }

        public ProductFileDownloadToken GetByToken(string token)
        {
            return Current.GetUniqueResult(Expression.Equal(ProductFileDownloadToken.PToken, token));
        }
    }
}
