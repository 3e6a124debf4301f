using System.Collections.Generic;
using Core.DBO.Entity.Content;
using Core.DBO.Service.Content;
using Core.DBO.Static;

using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Looks up content pages by friendly URL or by a fixed reference. Each property below calls
    /// the service on every read, and nothing is cached in this class.
    /// </summary>
    public static class ContentPageManager
    {
        /// <summary>
        /// Gets the by URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static ContentPage GetByUrl(string url)
        {
            return ContentPageService.Instance.GetByUrl(url);
        }

        /// <summary>
        /// Gets the by reference.
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <returns></returns>
        private static ContentPage GetByReference(ContentPages reference)
        {
            // The enum member is passed as its integer value, so the numeric values of
            // ContentPages must match the references stored for the pages.
            return ContentPageService.Instance.GetByReference((int)reference);
        }

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <value>
        /// The default.
        /// </value>
        public static ContentPage Default
        {
            get { return GetByReference(ContentPages.Default); }
        }

        /// <summary>
        /// Gets the contact us.
        /// </summary>
        /// <value>
        /// The contact us.
        /// </value>
        public static ContentPage ContactUs
        {
            get { return GetByReference(ContentPages.ContactUs); }
        }

        /// <summary>
        /// Gets the about us.
        /// </summary>
        /// <value>
        /// The about us.
        /// </value>
        public static ContentPage AboutUs
        {
            get { return GetByReference(ContentPages.AboutUs); }
        }

        /// <summary>
        /// Gets the advanced search.
        /// </summary>
        /// <value>
        /// The advanced search.
        /// </value>
        public static ContentPage AdvancedSearch
        {
            get { return GetByReference(ContentPages.AdvancedSearch); }
        }

        /// <summary>
        /// Gets the delivery and returns.
        /// </summary>
        /// <value>
        /// The delivery and returns.
        /// </value>
        public static ContentPage DeliveryAndReturns
        {
            get { return GetByReference(ContentPages.DeliveryAndReturns); }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public static ContentPage Error
        {
            get { return GetByReference(ContentPages.Error); }
        }

        /// <summary>
        /// Gets the partner links.
        /// </summary>
        /// <value>
        /// The partner links.
        /// </value>
        public static ContentPage PartnerLinks
        {
            get { return GetByReference(ContentPages.PartnerLinks); }
        }

        /// <summary>
        /// Gets the privacy policy.
        /// </summary>
        /// <value>
        /// The privacy policy.
        /// </value>
        public static ContentPage PrivacyPolicy
        {
            get { return GetByReference(ContentPages.PrivacyPolicy); }
        }

        /// <summary>
        /// Gets the registration.
        /// </summary>
        /// <value>
        /// The registration.
        /// </value>
        public static ContentPage Registration
        {
            get { return GetByReference(ContentPages.Registration); }
        }

        /// <summary>
        /// Gets the site map.
        /// </summary>
        /// <value>
        /// The site map.
        /// </value>
        public static ContentPage SiteMap
        {
            get { return GetByReference(ContentPages.SiteMap); }
        }

        /// <summary>
        /// Gets the site security.
        /// </summary>
        /// <value>
        /// The site security.
        /// </value>
        public static ContentPage SiteSecurity
        {
            get { return GetByReference(ContentPages.SiteSecurity); }
        }

        /// <summary>
        /// Gets the terms and conditions.
        /// </summary>
        /// <value>
        /// The terms and conditions.
        /// </value>
        public static ContentPage TermsAndConditions
        {
            get { return GetByReference(ContentPages.TermsAndConditions); }
        }

        /// <summary>
        /// Gets the forgot password.
        /// </summary>
        /// <value>
        /// The forgot password.
        /// </value>
        public static ContentPage ForgotPassword
        {
            get { return GetByReference(ContentPages.ForgotPassword); }
        }

        /// <summary>
        /// Gets the send link to friend.
        /// </summary>
        /// <value>
        /// The send link to friend.
        /// </value>
        public static ContentPage SendLinkToFriend
        {
            get { return GetByReference(ContentPages.SendLinkToFriend); }
        }

        /// <summary>
        /// Gets the thank you.
        /// </summary>
        /// <value>
        /// The thank you.
        /// </value>
        public static ContentPage ThankYou
        {
            get { return GetByReference(ContentPages.ThankYou); }
        }

        /// <summary>
        /// Gets the parent content pages.
        /// </summary>
        /// <param name="contentPage">The content page.</param>
        /// <returns></returns>
        public static List<ContentPage> GetParentContentPages(ContentPage contentPage)
        {
            // Returns the ancestors nearest first: a page C under B under A gives [B, A]. A null
            // page, a page with no parent, or a parent without an ID gives an empty list.
            // Recursion goes one level per ancestor, so the parent chain must end.
            List<ContentPage> contentPages = new List<ContentPage>();
            if (contentPage != null && contentPage.ParentContentPage != null)
            {
                ContentPage parent;
                // A parent reference without an ID stops the walk here, even if the reference
                // itself is set.
                if (contentPage.ParentContentPage.ContentPageID.HasValue)
                {
                    // The parent is loaded by its ID, and the next level of recursion starts from
                    // this loaded entity.
                    parent = Factory<ContentPage>.Current.GetByID(contentPage.ParentContentPage.ContentPageID);
                    contentPages.Add(parent);
                    // Ancestors are appended after the parent, which is what keeps the list
                    // nearest-first.
                    contentPages.AddRange(GetParentContentPages(parent));
                }
            }

            return contentPages;
        }
    }
}
